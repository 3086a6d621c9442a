/*
 * Defines a protobuf-net contract with an unsigned ID, a bool DeleteBox and two strings, Drop and
 * Explain, on tags 1 to 4, each behind a pass-through property. Members equal to their
 * DefaultValue of 0, false or empty are skipped on write and keep that value on read. Unrecognised
 * tags are held in the extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace garravex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapBox")]
    public partial class MapBox : global::ProtoBuf.IExtensible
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

        /// <summary>
        /// DeleteBox is encoded as varint 0 or 1 under key 0x10. Because false is the default, a
        /// false value writes no bytes at all.
        /// </summary>
        private bool _DeleteBox = default(bool);
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"DeleteBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool DeleteBox
        {
            get { return _DeleteBox; }
            set { _DeleteBox = value; }
        }

        /// <summary>
        /// Drop is stored as an uninterpreted string; this class neither parses nor checks its
        /// contents.
        /// </summary>
        private string _Drop = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Drop
        {
            get { return _Drop; }
            set { _Drop = value; }
        }

        private string _Explain = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Explain", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Explain
        {
            get { return _Explain; }
            set { _Explain = value; }
        }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
