/*
 * Declares the BarracksTable message, a name plus repeated Barracks rows, and the Barracks row
 * with two signed fixed-width integers, ID and BarracksHp.
 */
namespace garravex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="BarracksTable")]
    [Serializable]
    public class BarracksTable : IExtensible
    {
        /// <summary>
        /// tlist has no setter, so this readonly list is the only one the table ever has;
        /// protobuf-net adds rows to it.
        /// </summary>
        private readonly List<Barracks> _tlist = new List<Barracks>();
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

        [ProtoMember(2, Name="tlist", DataFormat=DataFormat.Default)]
        public List<Barracks> tlist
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

    [ProtoContract(Name="Barracks")]
    [Serializable]
    public class Barracks : IExtensible
    {
        /// <summary>
        /// Unlike the uint IDs of the Activity8, Advanced and Camp rows, this ID is a signed int.
        /// It travels as sfixed32, so the same 4 bytes decoded as uint would turn -1 into
        /// 4294967295.
        /// </summary>
        private int _ID;
        private int _BarracksHp;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="ID", DataFormat=DataFormat.FixedSize), DefaultValue(0)]
        public int ID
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
        /// BarracksHp is signed, so negative values are representable and cost the same 4 bytes; a
        /// zero is omitted from the output.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="BarracksHp", DataFormat=DataFormat.FixedSize), DefaultValue(0)]
        public int BarracksHp
        {
            get
            {
                return this._BarracksHp;
            }
            set
            {
                this._BarracksHp = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
