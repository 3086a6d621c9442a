/*
 * Describes Rongyu rows for protobuf-net. RongyuTable wraps a name and a list of Rongyu entries,
 * and each entry holds an ID, a signed RongyuValue, an unsigned Reward and a Name. Deserialization
 * fills the list through its getter, appending entries in stream order.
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
    [ProtoContract(Name = @"RongyuTable")]
    public class RongyuTable : IExtensible
    {
        private string _tname = System.String.Empty;
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"tname", DataFormat = DataFormat.Default)]
        public string tname
        {
            get { return _tname; }
            set { _tname = value; }
        }
        private readonly List<Rongyu> _tlist = new List<Rongyu>();
        [ProtoMember(2, Name = @"tlist", DataFormat = DataFormat.Default)]
        public List<Rongyu> tlist
        {
            get { return _tlist; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"Rongyu")]
    public class Rongyu : IExtensible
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
        /// RongyuValue is signed while Reward is unsigned, and both use varint encoding. A
        /// RongyuValue of 1000 takes two bytes, 0xE8 0x07, after tag 0x10.
        /// </summary>
        private int _RongyuValue;
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"RongyuValue", DataFormat = DataFormat.TwosComplement)]
        public int RongyuValue
        {
            get { return _RongyuValue; }
            set { _RongyuValue = value; }
        }
        /// <summary>
        /// Reward holds a uint, so assigning it from a negative int needs a cast that wraps in
        /// unchecked code; for example, -1 becomes 4294967295.
        /// </summary>
        private uint _Reward;
        [DefaultValue(default(uint))]
        [ProtoMember(3, IsRequired = false, Name = @"Reward", DataFormat = DataFormat.TwosComplement)]
        public uint Reward
        {
            get { return _Reward; }
            set { _Reward = value; }
        }
        /// <summary>
        /// Name defaults to String.Empty and is omitted when empty, so a nameless row and a row
        /// with no Name field read back alike.
        /// </summary>
        private string _Name = System.String.Empty;
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
