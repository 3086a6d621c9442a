#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace garravex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Jiban")]
    public partial class Jiban : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Lazily created store for unknown fields. It stays null until protobuf-net asks for it
        /// with createIfMissing true, so messages carrying only known tags allocate nothing extra.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Initial values match the DefaultValue attributes below. When writing, protobuf-net omits
        /// a member equal to its DefaultValue. When reading, it leaves that member at this initial
        /// value. The two must agree for a round trip to return the same value.
        /// </summary>
        private uint _ID = default(uint);
        private uint _Type = default(uint);
        private uint _ShowType = default(uint);
        /// <summary>
        /// Strings start empty rather than null, so an absent string field reads back as an empty
        /// string. A setter can still store null, and protobuf-net does not write a null member.
        /// </summary>
        private string _ShowTypeName = string.Empty;
        private string _Title = string.Empty;
        private string _Name = string.Empty;
        private string _Explain = string.Empty;
        private string _Level = string.Empty;
        private uint _BaseID1 = default(uint);
        private string _BaseValue1 = string.Empty;
        private string _Quality = string.Empty;
        private uint _BaseID2 = default(uint);
        private string _BaseValue2 = string.Empty;
        /// <summary>
        /// Tag 1 with TwosComplement is a plain varint. An ID of 300 is written as key byte 0x08
        /// (field 1 &lt;&lt; 3, wire type 0), then 0xAC 0x02. An ID of 0 equals the default and is
        /// skipped.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ShowType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ShowType
        {
            get { return _ShowType; }
            set { _ShowType = value; }
        }
        /// <summary>
        /// A tag 4 string is length-delimited: key byte 0x22 ((4 &lt;&lt; 3) | 2), then a varint
        /// byte count of the UTF-8 text, then the bytes. The empty string is the default and is not
        /// written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"ShowTypeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ShowTypeName
        {
            get { return _ShowTypeName; }
            set { _ShowTypeName = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Explain", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Explain
        {
            get { return _Explain; }
            set { _Explain = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        /// <summary>
        /// Tag numbers are what binary data refers to, so BaseID1 is identified as field 9.
        /// Renumbering would make readers place stored values in other members or in the extension
        /// store.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"BaseID1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint BaseID1
        {
            get { return _BaseID1; }
            set { _BaseID1 = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"BaseValue1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BaseValue1
        {
            get { return _BaseValue1; }
            set { _BaseValue1 = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"Quality", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Quality
        {
            get { return _Quality; }
            set { _Quality = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"BaseID2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint BaseID2
        {
            get { return _BaseID2; }
            set { _BaseID2 = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"BaseValue2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BaseValue2
        {
            get { return _BaseValue2; }
            set { _BaseValue2 = value; }
        }

        /// <summary>
        /// Explicit IExtensible member that hands protobuf-net the extension field by reference.
        /// The library creates the store on first need and reuses it afterward, so unknown tags
        /// survive a read followed by a write.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
