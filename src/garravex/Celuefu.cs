/*
 * Declares the CeluefuTable message, a name under tag 1 with repeated Celuefu rows under tag 2,
 * and the Celuefu row: an unsigned ID, a Name, and two signed fixed-width integers, CelueSeep and
 * Junxian. Reading and writing go through protobuf-net. It uses the attribute tags to match
 * fields, fills the table's existing list and stores unrecognized tags in each object's extension
 * slot.
 */
namespace garravex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="CeluefuTable")]
    [Serializable]
    public class CeluefuTable : IExtensible
    {
        /// <summary>
        /// Readonly, so the reference set here is the one protobuf-net fills; merging twice into
        /// one table adds the second set of rows after the first.
        /// </summary>
        private readonly List<Celuefu> _tlist = new List<Celuefu>();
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
        public List<Celuefu> tlist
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

    [ProtoContract(Name="Celuefu")]
    [Serializable]
    public class Celuefu : IExtensible
    {
        private uint _ID;
        private int _CelueSeep;
        private int _Junxian;
        private IExtension extensionObject;
        private string _Name = string.Empty;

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

        [ProtoMember(2, IsRequired=false, Name="Name", DataFormat=DataFormat.Default), DefaultValue("")]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        /// <summary>
        /// CelueSeep and Junxian share one encoding: sfixed32, 4 bytes each, with zero left out.
        /// Switching either to a varint format would change the wire type and break reading of data
        /// written in the current format.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="CelueSeep", DataFormat=DataFormat.FixedSize), DefaultValue(0)]
        public int CelueSeep
        {
            get
            {
                return this._CelueSeep;
            }
            set
            {
                this._CelueSeep = value;
            }
        }

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="Junxian", DataFormat=DataFormat.FixedSize)]
        public int Junxian
        {
            get
            {
                return this._Junxian;
            }
            set
            {
                this._Junxian = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
