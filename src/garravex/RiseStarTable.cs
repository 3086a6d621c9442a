/*
 * Binds the star upgrade table to protobuf fields. RiseStarTable holds a name and a list of
 * RiseStar records, and each record is an ID, a Dec text and an AttrValue integer. protobuf-net
 * fills tlist in the order the records appear, and both classes pass unrecognised fields through
 * their extension objects.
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
    [ProtoContract(Name = @"RiseStarTable")]
    public class RiseStarTable : IExtensible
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
        /// Entries stay in file order and are neither sorted nor keyed, so finding one by ID means
        /// scanning the list.
        /// </summary>
        private readonly List<RiseStar> _tlist = new List<RiseStar>();
        [ProtoMember(2, Name = @"tlist", DataFormat = DataFormat.Default)]
        public List<RiseStar> tlist
        {
            get { return _tlist; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"RiseStar")]
    public class RiseStar : IExtensible
    {
        private uint _ID;
        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Dec = System.String.Empty;
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"Dec", DataFormat = DataFormat.Default)]
        public string Dec
        {
            get { return _Dec; }
            set { _Dec = value; }
        }
        /// <summary>
        /// AttrValue is a signed int: 25 encodes as tag 0x18 followed by 0x19, while any negative
        /// value costs ten bytes as a two's-complement varint.
        /// </summary>
        private int _AttrValue;
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"AttrValue", DataFormat = DataFormat.TwosComplement)]
        public int AttrValue
        {
            get { return _AttrValue; }
            set { _AttrValue = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
