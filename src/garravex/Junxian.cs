/*
 * Defines a protobuf-net contract of nine optional members, tags 1 to 9, mixing unsigned IDs,
 * signed integers and strings. Every property passes straight through to a backing field whose
 * initial value matches its DefaultValue. Values equal to those defaults are left out of the
 * output and come back unchanged on read. Unrecognised fields are held in the extension object
 * through IExtensible.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace garravex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Junxian")]
    public partial class Junxian : global::ProtoBuf.IExtensible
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
        /// A signed int with TwosComplement is not zigzag-encoded. A Quality of 5 takes one byte
        /// after the key, but -1 is sign-extended to 64 bits and takes ten varint bytes.
        /// </summary>
        private int _Quality = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Quality
        {
            get { return _Quality; }
            set { _Quality = value; }
        }

        /// <summary>
        /// QualityName is a separate string from the numeric Quality. Nothing here keeps the two in
        /// step, so code that changes one must set the other itself.
        /// </summary>
        private string _QualityName = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"QualityName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string QualityName
        {
            get { return _QualityName; }
            set { _QualityName = value; }
        }

        private string _Name = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private uint _AttrID = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"AttrID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AttrID
        {
            get { return _AttrID; }
            set { _AttrID = value; }
        }

        /// <summary>
        /// AttrMin uses the same signed encoding as Quality, so negative minimums are accepted but
        /// cost ten bytes each on the wire.
        /// </summary>
        private int _AttrMin = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"AttrMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int AttrMin
        {
            get { return _AttrMin; }
            set { _AttrMin = value; }
        }

        private int _NeedBody = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"NeedBody", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int NeedBody
        {
            get { return _NeedBody; }
            set { _NeedBody = value; }
        }

        private int _NeedHero = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"NeedHero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int NeedHero
        {
            get { return _NeedHero; }
            set { _NeedHero = value; }
        }

        /// <summary>
        /// Icon, tag 9, is the highest tag in use. A new member needs a fresh number above 9;
        /// readers built from this contract then place it in the extension store instead of
        /// misreading it.
        /// </summary>
        private string _Icon = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        /// <summary>
        /// Gives protobuf-net access to the lazily created extension store by reference.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
