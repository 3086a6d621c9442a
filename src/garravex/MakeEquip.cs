/*
 * Defines a protobuf-net contract with an unsigned ID (tag 1) and two strings, Name and MakeFrom
 * (tags 2 and 3). Each member is exposed through a pass-through property whose backing field
 * starts at its DefaultValue. Values equal to those defaults are left out when writing and
 * restored as the same values on read.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace garravex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MakeEquip")]
    public partial class MakeEquip : global::ProtoBuf.IExtensible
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

        private string _Name = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// MakeFrom is carried as an opaque string. Nothing here parses it, so any structure inside
        /// it is up to the code that consumes it.
        /// </summary>
        private string _MakeFrom = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"MakeFrom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string MakeFrom
        {
            get { return _MakeFrom; }
            set { _MakeFrom = value; }
        }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
