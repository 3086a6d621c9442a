/*
 * Gives protobuf-net the layout of SayTable, which holds a name and its Say lines in file order.
 * Each Say carries an ID, an IsRight flag, a numeric Icon and the SayWord text. Both classes keep
 * unknown fields so they survive a round trip.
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
    [ProtoContract(Name = @"SayTable")]
    public class SayTable : IExtensible
    {
        private string _tname = System.String.Empty;
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"tname", DataFormat = DataFormat.Default)]
        public string tname
        {
            get { return _tname; }
            set { _tname = value; }
        }
        private readonly List<Say> _tlist = new List<Say>();
        [ProtoMember(2, Name = @"tlist", DataFormat = DataFormat.Default)]
        public List<Say> tlist
        {
            get { return _tlist; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"Say")]
    public class Say : IExtensible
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
        /// IsRight is a bool written as varint 0 or 1. Because false is the default and is never
        /// written, only lines with true carry field 2, as the bytes 0x10 0x01.
        /// </summary>
        private bool _IsRight;
        [DefaultValue(default(bool))]
        [ProtoMember(2, IsRequired = false, Name = @"IsRight", DataFormat = DataFormat.Default)]
        public bool IsRight
        {
            get { return _IsRight; }
            set { _IsRight = value; }
        }
        /// <summary>
        /// Icon here is a uint varint, unlike the string Icon in Recharge.
        /// </summary>
        private uint _Icon;
        [DefaultValue(default(uint))]
        [ProtoMember(3, IsRequired = false, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
        public uint Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        /// <summary>
        /// SayWord is a length-delimited UTF-8 string. Text of up to 127 bytes fits a one-byte
        /// length prefix, while 128 bytes or more needs two.
        /// </summary>
        private string _SayWord = System.String.Empty;
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"SayWord", DataFormat = DataFormat.Default)]
        public string SayWord
        {
            get { return _SayWord; }
            set { _SayWord = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
