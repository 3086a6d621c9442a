/*
 * Defines a protobuf-net contract of fifteen optional members, tags 1 to 15, made of unsigned IDs,
 * one signed Rare value and several strings. Each property is a plain accessor over a backing
 * field whose initial value matches its DefaultValue. Members left at 0 or the empty string are
 * not written and read back as those same values. Fields with unknown tags are retained in the
 * extension object through IExtensible.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace garravex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Lianyaohu")]
    public partial class Lianyaohu : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        private uint _ID = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private uint _Type = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private uint _ShowType = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ShowType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ShowType
        {
            get { return _ShowType; }
            set { _ShowType = value; }
        }

        private string _ShowTypeName = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"ShowTypeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ShowTypeName
        {
            get { return _ShowTypeName; }
            set { _ShowTypeName = value; }
        }

        /// <summary>
        /// Rare is the only signed member. With TwosComplement a negative value is sign-extended
        /// and takes ten varint bytes, while 1 to 127 fit in one.
        /// </summary>
        private int _Rare = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Rare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Rare
        {
            get { return _Rare; }
            set { _Rare = value; }
        }

        /// <summary>
        /// A SuccessID of 0 is the default and is never written, so a reader cannot tell a zero ID
        /// from an absent one; both come back as 0.
        /// </summary>
        private uint _SuccessID = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"SuccessID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint SuccessID
        {
            get { return _SuccessID; }
            set { _SuccessID = value; }
        }

        /// <summary>
        /// The two NeedYao IDs and two NeedItem IDs are separate tags 7 to 10 rather than a
        /// repeated field. The contract therefore holds at most two of each, and a third would need
        /// a new tag.
        /// </summary>
        private uint _NeedYao1ID = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"NeedYao1ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint NeedYao1ID
        {
            get { return _NeedYao1ID; }
            set { _NeedYao1ID = value; }
        }

        private uint _NeedYao2ID = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"NeedYao2ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint NeedYao2ID
        {
            get { return _NeedYao2ID; }
            set { _NeedYao2ID = value; }
        }

        private uint _NeedItem1ID = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"NeedItem1ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint NeedItem1ID
        {
            get { return _NeedItem1ID; }
            set { _NeedItem1ID = value; }
        }

        private uint _NeedItem2ID = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"NeedItem2ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint NeedItem2ID
        {
            get { return _NeedItem2ID; }
            set { _NeedItem2ID = value; }
        }

        /// <summary>
        /// Des1 to Des5 use tags 11 to 15, the highest tags whose key fits in one byte; for
        /// example, Des5 has key 0x7A ((15 &lt;&lt; 3) | 2). Any member added with tag 16 or above
        /// needs a two-byte key.
        /// </summary>
        private string _Des1 = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"Des1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Des1
        {
            get { return _Des1; }
            set { _Des1 = value; }
        }

        private string _Des2 = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"Des2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Des2
        {
            get { return _Des2; }
            set { _Des2 = value; }
        }

        private string _Des3 = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"Des3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Des3
        {
            get { return _Des3; }
            set { _Des3 = value; }
        }

        private string _Des4 = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"Des4", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Des4
        {
            get { return _Des4; }
            set { _Des4 = value; }
        }

        private string _Des5 = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"Des5", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Des5
        {
            get { return _Des5; }
            set { _Des5 = value; }
        }

        /// <summary>
        /// Passes the extension field by reference, so protobuf-net allocates it only when an
        /// unknown tag arrives.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
