/*
 * Describes the binary layout protobuf-net uses to read a table of prop shop entries into objects
 * and write them back. PropShopTable carries the table name in field 1. Field 2 repeats one
 * length-delimited PropShop record per entry, and each record holds an ID, Sell, Num, Price and
 * Beizhu. Both classes keep unknown fields through IExtensible, so a file with extra columns
 * survives a read and write round trip.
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
    [ProtoContract(Name = @"PropShopTable")]
    public class PropShopTable : IExtensible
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
        /// The list has no setter, so protobuf-net adds each decoded entry to this existing
        /// instance. Merging a second stream into the same object therefore appends rows instead of
        /// replacing them.
        /// </summary>
        private readonly List<PropShop> _tlist = new List<PropShop>();
        [ProtoMember(2, Name = @"tlist", DataFormat = DataFormat.Default)]
        public List<PropShop> tlist
        {
            get { return _tlist; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"PropShop")]
    public class PropShop : IExtensible
    {
        private uint _ID;
        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Sell;
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"Sell", DataFormat = DataFormat.TwosComplement)]
        public int Sell
        {
            get { return _Sell; }
            set { _Sell = value; }
        }
        private int _Num;
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"Num", DataFormat = DataFormat.TwosComplement)]
        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        /// <summary>
        /// Zero is the declared default and is not written at all. A Price of 150 is written as tag
        /// 0x20 followed by the varint bytes 0x96 0x01.
        /// </summary>
        private int _Price;
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name = @"Price", DataFormat = DataFormat.TwosComplement)]
        public int Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        private string _Beizhu = System.String.Empty;
        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name = @"Beizhu", DataFormat = DataFormat.Default)]
        public string Beizhu
        {
            get { return _Beizhu; }
            set { _Beizhu = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
