/*
 * Pairs a table message with its row message for protobuf-net. ActivityRewardTable carries a name
 * under tag 1 and a repeated list of ActivityReward rows under tag 2, and each row holds a
 * fixed-width ID plus four string fields. Deserializing a table fills the existing list row by
 * row. Both classes keep fields with unknown tags in a lazily created extension object, so those
 * fields survive a read followed by a write.
 */
namespace garravex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="ActivityRewardTable")]
    [Serializable]
    public class ActivityRewardTable : IExtensible
    {
        /// <summary>
        /// Readonly and created up front because tlist has no setter: protobuf-net adds decoded
        /// rows to this instance, so the list is never null, even when the data holds no rows.
        /// </summary>
        private readonly List<ActivityReward> _tlist = new List<ActivityReward>();
        private IExtension extensionObject;
        private string _tname = string.Empty;

        [ProtoMember(1, IsRequired=false, Name="tname", DataFormat=DataFormat.Default), DefaultValue("")]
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

        /// <summary>
        /// No DefaultValue here; an empty list writes nothing, since a repeated field is just its
        /// items, each under tag 2.
        /// </summary>
        [ProtoMember(2, Name="tlist", DataFormat=DataFormat.Default)]
        public List<ActivityReward> tlist
        {
            get
            {
                return this._tlist;
            }
        }

        /// <summary>
        /// Hands protobuf-net the storage for fields whose tags this class does not declare; with
        /// createIfMissing false it can return null when none were read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name="ActivityReward")]
    [Serializable]
    public class ActivityReward : IExtensible
    {
        private uint _ID;
        private IExtension extensionObject;
        /// <summary>
        /// Strings start as empty rather than null, so a row read from data lacking a field still
        /// returns an empty string.
        /// </summary>
        private string _Items = string.Empty;
        private string _Num = string.Empty;
        private string _Explain = string.Empty;
        private string _Explain2 = string.Empty;

        [ProtoMember(1, IsRequired=false, Name="ID", DataFormat=DataFormat.FixedSize), DefaultValue(0L)]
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

        [ProtoMember(2, IsRequired=false, Name="Items", DataFormat=DataFormat.Default), DefaultValue("")]
        public string Items
        {
            get
            {
                return this._Items;
            }
            set
            {
                this._Items = value;
            }
        }

        [DefaultValue(""), ProtoMember(3, IsRequired=false, Name="Num", DataFormat=DataFormat.Default)]
        public string Num
        {
            get
            {
                return this._Num;
            }
            set
            {
                this._Num = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="Explain", DataFormat=DataFormat.Default), DefaultValue("")]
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

        [ProtoMember(5, IsRequired=false, Name="Explain2", DataFormat=DataFormat.Default), DefaultValue("")]
        public string Explain2
        {
            get
            {
                return this._Explain2;
            }
            set
            {
                this._Explain2 = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
