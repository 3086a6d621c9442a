/*
 * protobuf-net contracts for a named table of Vip rows. VipTable holds a tname string at tag 1 and
 * a repeated list of Vip sub-messages at tag 2. Each Vip carries an unsigned ID, a signed Sell and
 * an unsigned Reward. Deserializing a VipTable fills its list in the order the rows appear in the
 * data.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;



namespace garravex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"VipTable")]
    public class VipTable : global::ProtoBuf.IExtensible
    {
        public VipTable() { }

        private string _tname = "";
        /// <summary>
        /// Readonly and created here, so tlist is never null. Deserialization adds each Vip row to
        /// this list, and nothing removes rows that share an ID.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Vip> _tlist = new global::System.Collections.Generic.List<Vip>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"tname", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string tname
        {
            get { return _tname; }
            set { _tname = value; }
        }
        /// <summary>
        /// Not packed: each Vip is written as its own length-delimited entry under tag 2, so an
        /// empty table writes only tname, or nothing when tname is empty too.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"tlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Vip> tlist
        {
            get { return _tlist; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Single Vip row. Every member is optional and equals 0 until set, so a row with all zeros
    /// serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Vip")]
    public class Vip : global::ProtoBuf.IExtensible
    {
        public Vip() { }

        private uint _ID;
        private int _Sell;
        private uint _Reward;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Sell is a signed int encoded as a TwosComplement varint, not ZigZag, so a negative Sell
        /// such as -5 costs 10 bytes on the wire while 5 costs one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Sell", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int Sell
        {
            get { return _Sell; }
            set { _Sell = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Reward
        {
            get { return _Reward; }
            set { _Reward = value; }
        }
        /// <summary>
        /// Keeps any Vip fields beyond tags 1 to 3 so they survive reading and writing a row again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
