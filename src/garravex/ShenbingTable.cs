/*
 * Lets protobuf-net read ShenbingTable, a named list of Shenbing records that each link a uint ID
 * to a uint MakeEquip value in fields 1 and 2.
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
    [ProtoContract(Name = @"ShenbingTable")]
    public class ShenbingTable : IExtensible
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
        /// Decoded entries are appended to this list, so deserializing into an instance that
        /// already has entries keeps the old ones as well.
        /// </summary>
        private readonly List<Shenbing> _tlist = new List<Shenbing>();
        [ProtoMember(2, Name = @"tlist", DataFormat = DataFormat.Default)]
        public List<Shenbing> tlist
        {
            get { return _tlist; }
        }
        /// <summary>
        /// Stays null until an unknown field is read or an extension is requested with
        /// createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"Shenbing")]
    public class Shenbing : IExtensible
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
        /// A MakeEquip of 0 cannot be told apart from a missing field, since both read back as 0. A
        /// value of 200 encodes as 0x10 0xC8 0x01.
        /// </summary>
        private uint _MakeEquip;
        [DefaultValue(default(uint))]
        [ProtoMember(2, IsRequired = false, Name = @"MakeEquip", DataFormat = DataFormat.TwosComplement)]
        public uint MakeEquip
        {
            get { return _MakeEquip; }
            set { _MakeEquip = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
