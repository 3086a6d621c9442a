/*
 * Declares a protobuf-net table message that holds a name and a repeated list of BaoEnemy rows,
 * and the row message, which carries a fixed-width unsigned ID and two strings, Enemy and Explain.
 * Both classes route unknown tags into an extension object, so data with extra fields is not lost
 * on re-serialization.
 */
namespace garravex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="BaoEnemyTable")]
    [Serializable]
    public class BaoEnemyTable : IExtensible
    {
        /// <summary>
        /// The list exists before deserialization and is never replaced; decoded rows are appended,
        /// so merging into an object that already has rows keeps the old ones too.
        /// </summary>
        private readonly List<BaoEnemy> _tlist = new List<BaoEnemy>();
        private IExtension extensionObject;
        private string _tname = string.Empty;

        [DefaultValue(""), ProtoMember(1, IsRequired=false, Name="tname", DataFormat=DataFormat.Default)]
        public string tname
        {
            get
            {
                return this._tname;
            }
            set
            {
                this._tname = value;
            }
        }

        [ProtoMember(2, Name="tlist", DataFormat=DataFormat.Default)]
        public List<BaoEnemy> tlist
        {
            get
            {
                return this._tlist;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name="BaoEnemy")]
    [Serializable]
    public class BaoEnemy : IExtensible
    {
        private uint _ID;
        private IExtension extensionObject;
        private string _Enemy = string.Empty;
        private string _Explain = string.Empty;

        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="ID", DataFormat=DataFormat.FixedSize)]
        public uint ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        /// <summary>
        /// Enemy is an opaque string at this level; an empty value equals the default and is not
        /// written.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="Enemy", DataFormat=DataFormat.Default), DefaultValue("")]
        public string Enemy
        {
            get
            {
                return this._Enemy;
            }
            set
            {
                this._Enemy = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="Explain", DataFormat=DataFormat.Default), DefaultValue("")]
        public string Explain
        {
            get
            {
                return this._Explain;
            }
            set
            {
                this._Explain = value;
            }
        }

        /// <summary>
        /// Same lazily created extension storage as the table class above.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
