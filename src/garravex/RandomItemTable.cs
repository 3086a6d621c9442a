/*
 * Maps random item rows to protobuf fields so protobuf-net can load them as RandomItemTable, which
 * is a table name plus a list of RandomItem entries. After its ID and Name, each RandomItem
 * carries ten int counts and prices, numbered 3 to 12. Readers get the entries from tlist in file
 * order. Nothing here indexes them by ID, so duplicate IDs are kept as separate entries.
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
    [ProtoContract(Name = @"RandomItemTable")]
    public class RandomItemTable : IExtensible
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
        /// Starts empty and is never replaced, so a file with no entries yields a list with Count 0
        /// rather than a null list.
        /// </summary>
        private readonly List<RandomItem> _tlist = new List<RandomItem>();
        [ProtoMember(2, Name = @"tlist", DataFormat = DataFormat.Default)]
        public List<RandomItem> tlist
        {
            get { return _tlist; }
        }
        /// <summary>
        /// Holds fields whose numbers this class does not declare, and is created only when
        /// protobuf-net asks with createIfMissing true. Those fields are written back on the next
        /// serialize, so extra columns in the file pass through unchanged.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"RandomItem")]
    public class RandomItem : IExtensible
    {
        /// <summary>
        /// The ID is a uint varint: 300 encodes as 0xAC 0x02, and the largest value, 4294967295,
        /// takes five bytes.
        /// </summary>
        private uint _ID;
        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Name = System.String.Empty;
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Negative counts are legal for an int field, but TwosComplement writes any negative
        /// value, even -1, as a ten-byte varint.
        /// </summary>
        private int _MarketNum;
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"MarketNum", DataFormat = DataFormat.TwosComplement)]
        public int MarketNum
        {
            get { return _MarketNum; }
            set { _MarketNum = value; }
        }
        private int _barNum;
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name = @"barNum", DataFormat = DataFormat.TwosComplement)]
        public int barNum
        {
            get { return _barNum; }
            set { _barNum = value; }
        }
        private int _barNum2;
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"barNum2", DataFormat = DataFormat.TwosComplement)]
        public int barNum2
        {
            get { return _barNum2; }
            set { _barNum2 = value; }
        }
        /// <summary>
        /// The five LockBox values occupy consecutive field numbers 6 to 10. On the wire the
        /// numbers identify the fields, not the property names, so renaming a property is harmless
        /// but renumbering breaks existing files.
        /// </summary>
        private int _LockBox1;
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name = @"LockBox1", DataFormat = DataFormat.TwosComplement)]
        public int LockBox1
        {
            get { return _LockBox1; }
            set { _LockBox1 = value; }
        }
        private int _LockBox2;
        [DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name = @"LockBox2", DataFormat = DataFormat.TwosComplement)]
        public int LockBox2
        {
            get { return _LockBox2; }
            set { _LockBox2 = value; }
        }
        private int _LockBox3;
        [DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name = @"LockBox3", DataFormat = DataFormat.TwosComplement)]
        public int LockBox3
        {
            get { return _LockBox3; }
            set { _LockBox3 = value; }
        }
        private int _LockBox4;
        [DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name = @"LockBox4", DataFormat = DataFormat.TwosComplement)]
        public int LockBox4
        {
            get { return _LockBox4; }
            set { _LockBox4 = value; }
        }
        private int _LockBox5;
        [DefaultValue(default(int))]
        [ProtoMember(10, IsRequired = false, Name = @"LockBox5", DataFormat = DataFormat.TwosComplement)]
        public int LockBox5
        {
            get { return _LockBox5; }
            set { _LockBox5 = value; }
        }
        private int _MallNum;
        [DefaultValue(default(int))]
        [ProtoMember(11, IsRequired = false, Name = @"MallNum", DataFormat = DataFormat.TwosComplement)]
        public int MallNum
        {
            get { return _MallNum; }
            set { _MallNum = value; }
        }
        /// <summary>
        /// As with every field marked DefaultValue, a MallPrice of 0 is omitted when writing and
        /// reads back as 0, so a zero price and an absent price look the same.
        /// </summary>
        private int _MallPrice;
        [DefaultValue(default(int))]
        [ProtoMember(12, IsRequired = false, Name = @"MallPrice", DataFormat = DataFormat.TwosComplement)]
        public int MallPrice
        {
            get { return _MallPrice; }
            set { _MallPrice = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
