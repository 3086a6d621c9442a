/*
 * Declares the CampTable message, a name and repeated Camp rows, and the Camp row with an unsigned
 * ID, a Name string, a signed UseCelue integer and a Rare string. protobuf-net maps each property
 * to its tag through the attributes, and both classes keep unknown fields in an extension object.
 */
namespace garravex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    /// <summary>
    /// Serializable and ProtoContract share one attribute line; the order of attributes has no
    /// effect.
    /// </summary>
    [Serializable, ProtoContract(Name="CampTable")]
    public class CampTable : IExtensible
    {
        /// <summary>
        /// Created once and exposed without a setter, so decoded Camp rows are appended here, and
        /// the list is empty, not null, when no rows arrive.
        /// </summary>
        private readonly List<Camp> _tlist = new List<Camp>();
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
        public List<Camp> tlist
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

    [Serializable, ProtoContract(Name="Camp")]
    public class Camp : IExtensible
    {
        private uint _ID;
        private int _UseCelue;
        private IExtension extensionObject;
        private string _Name = string.Empty;
        private string _Rare = string.Empty;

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
        /// UseCelue is a signed int sent as a 4-byte sfixed32, so a negative value such as -2 costs
        /// 4 bytes; 0 is omitted as the default.
        /// </summary>
        [DefaultValue(0), ProtoMember(3, IsRequired=false, Name="UseCelue", DataFormat=DataFormat.FixedSize)]
        public int UseCelue
        {
            get
            {
                return this._UseCelue;
            }
            set
            {
                this._UseCelue = value;
            }
        }

        /// <summary>
        /// Rare is a string rather than a number, so no ordering or range applies to it in this
        /// class.
        /// </summary>
        [DefaultValue(""), ProtoMember(4, IsRequired=false, Name="Rare", DataFormat=DataFormat.Default)]
        public string Rare
        {
            get
            {
                return this._Rare;
            }
            set
            {
                this._Rare = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
