/*
 * Lets protobuf-net decode recharge package rows into RechargeTable, whose tlist collects Recharge
 * entries in stream order under the name in tname. Each Recharge mixes text columns (Icon and
 * Drop) with signed int amounts and two unsigned IDs. Every column is bound to a fixed field
 * number from 1 to 8.
 */
using System;
using System.Collections.Generic;
using garravex;
using ProtoBuf;
using ProtoBuf.Meta;
using System.ComponentModel;

namespace garravex
{
    [Serializable]
    [ProtoContract(Name = @"RechargeTable")]
    public class RechargeTable : IExtensible
    {
        private string _tname = System.String.Empty;
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"tname", DataFormat = DataFormat.Default)]
        public string tname
        {
            get { return _tname; }
            set { _tname = value; }
        }
        /// <summary>
        /// The reference is readonly: callers can add or clear entries but cannot swap in a new
        /// list.
        /// </summary>
        private readonly List<Recharge> _tlist = new List<Recharge>();
        [ProtoMember(2, Name = @"tlist", DataFormat = DataFormat.Default)]
        public List<Recharge> tlist
        {
            get { return _tlist; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"Recharge")]
    public class Recharge : IExtensible
    {
        private uint _ID;
        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Strings start as String.Empty, so a record whose Icon was never written still returns a
        /// non-null empty string. As length-delimited field 2, the value is written as tag 0x12, a
        /// varint length and then the UTF-8 text.
        /// </summary>
        private string _Icon = System.String.Empty;
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"Icon", DataFormat = DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private int _Sell;
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"Sell", DataFormat = DataFormat.TwosComplement)]
        public int Sell
        {
            get { return _Sell; }
            set { _Sell = value; }
        }
        /// <summary>
        /// Zuan1, Zuan2 and Zuan3 are separate signed fields 4, 5 and 6. Zuan1 = 100 is written as
        /// the two bytes 0x20 0x64, while Zuan1 = 0 writes nothing.
        /// </summary>
        private int _Zuan1;
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name = @"Zuan1", DataFormat = DataFormat.TwosComplement)]
        public int Zuan1
        {
            get { return _Zuan1; }
            set { _Zuan1 = value; }
        }
        private int _Zuan2;
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"Zuan2", DataFormat = DataFormat.TwosComplement)]
        public int Zuan2
        {
            get { return _Zuan2; }
            set { _Zuan2 = value; }
        }
        private int _Zuan3;
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name = @"Zuan3", DataFormat = DataFormat.TwosComplement)]
        public int Zuan3
        {
            get { return _Zuan3; }
            set { _Zuan3 = value; }
        }
        /// <summary>
        /// Drop is stored as one opaque string, and this class does not split or validate it.
        /// </summary>
        private string _Drop = System.String.Empty;
        [DefaultValue("")]
        [ProtoMember(7, IsRequired = false, Name = @"Drop", DataFormat = DataFormat.Default)]
        public string Drop
        {
            get { return _Drop; }
            set { _Drop = value; }
        }
        /// <summary>
        /// Unlike Sell and the Zuan fields, ItemID is unsigned, so it cannot hold a negative value.
        /// Its field number 8 gives the tag byte 0x40.
        /// </summary>
        private uint _ItemID;
        [DefaultValue(default(uint))]
        [ProtoMember(8, IsRequired = false, Name = @"ItemID", DataFormat = DataFormat.TwosComplement)]
        public uint ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
