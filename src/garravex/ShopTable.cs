/*
 * Declares the shop price table for protobuf-net. ShopTable holds a name and Shop rows, and each
 * Shop has an ID, a Name and an int Price. protobuf-net sets the scalar properties through their
 * setters and fills tlist through its getter.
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
    [ProtoContract(Name = @"ShopTable")]
    public class ShopTable : IExtensible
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
        /// A ShopTable with no rows writes only field 1, and writes nothing at all if tname is also
        /// empty, since both defaults are skipped.
        /// </summary>
        private readonly List<Shop> _tlist = new List<Shop>();
        [ProtoMember(2, Name = @"tlist", DataFormat = DataFormat.Default)]
        public List<Shop> tlist
        {
            get { return _tlist; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"Shop")]
    public class Shop : IExtensible
    {
        /// <summary>
        /// IDs are not checked for uniqueness here, so two rows with the same ID both stay in
        /// tlist.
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
        /// Price is signed. A value of 99 is written as tag 0x18 and the single byte 0x63, and 0 is
        /// not written at all.
        /// </summary>
        private int _Price;
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"Price", DataFormat = DataFormat.TwosComplement)]
        public int Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
