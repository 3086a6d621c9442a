/*
 * Defines a protobuf-net contract of nine optional members, tags 1 to 9: unsigned IDs and type
 * codes, two strings, a signed Num and a bool. Each property is a pass-through over a backing
 * field initialised to its DefaultValue. Members that are 0, empty or false are omitted on write
 * and read back unchanged when absent. Unknown tags go to the extension store.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace garravex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Map")]
    public partial class Map : global::ProtoBuf.IExtensible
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

        private uint _SubType = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"SubType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint SubType
        {
            get { return _SubType; }
            set { _SubType = value; }
        }

        private string _Name = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Icon = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        private uint _WndID = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"WndID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint WndID
        {
            get { return _WndID; }
            set { _WndID = value; }
        }

        /// <summary>
        /// ItemID and Num are independent tags. Nothing here checks that a nonzero Num comes with a
        /// nonzero ItemID.
        /// </summary>
        private uint _ItemID = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }

        /// <summary>
        /// Num is signed with TwosComplement. A value of 3 takes one varint byte, but -3 is
        /// sign-extended and costs ten bytes.
        /// </summary>
        private int _Num = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }

        /// <summary>
        /// Bools are written as varint 0 or 1 under key 0x48 ((9 &lt;&lt; 3) | 0). False equals the
        /// default, so only true appears in the output.
        /// </summary>
        private bool _Needfight = default(bool);
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"Needfight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Needfight
        {
            get { return _Needfight; }
            set { _Needfight = value; }
        }

        /// <summary>
        /// Exposes the lazily created extension store that keeps unknown tags across a read and a
        /// later write.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
