/*
 * Declares the wire layout protobuf-net uses to read RonglianTable, a named list of Ronglian
 * records that each pair a uint ID with a MakeItem string.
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
    [ProtoContract(Name = @"RonglianTable")]
    public class RonglianTable : IExtensible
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
        /// protobuf-net fills this list through the getter only. An empty table in the file leaves
        /// it with zero entries, never null.
        /// </summary>
        private readonly List<Ronglian> _tlist = new List<Ronglian>();
        [ProtoMember(2, Name = @"tlist", DataFormat = DataFormat.Default)]
        public List<Ronglian> tlist
        {
            get { return _tlist; }
        }
        /// <summary>
        /// Holds unrecognised fields so they are written out again unchanged on the next serialize.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"Ronglian")]
    public class Ronglian : IExtensible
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
        /// MakeItem is stored as free text and is not parsed or validated here. An empty value is
        /// omitted on write and reads back as String.Empty.
        /// </summary>
        private string _MakeItem = System.String.Empty;
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"MakeItem", DataFormat = DataFormat.Default)]
        public string MakeItem
        {
            get { return _MakeItem; }
            set { _MakeItem = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
