/*
 * Defines a protobuf-net contract with an unsigned ID and four float members, tags 1 to 5.
 * Properties pass straight through to backing fields initialised to zero, matching their
 * DefaultValue. Zero-valued members are therefore omitted when written and stay zero when absent
 * on read.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace garravex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Level")]
    public partial class Level : global::ProtoBuf.IExtensible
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
        /// FixedSize floats use wire type 5. Hp is written as key byte 0x15 ((2 &lt;&lt; 3) | 5)
        /// followed by four little-endian bytes, five bytes in total whatever the nonzero value.
        /// </summary>
        private float _Hp = default(float);
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Hp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float Hp
        {
            get { return _Hp; }
            set { _Hp = value; }
        }

        private float _Mp = default(float);
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Mp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float Mp
        {
            get { return _Mp; }
            set { _Mp = value; }
        }

        private float _Atk = default(float);
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Atk", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float Atk
        {
            get { return _Atk; }
            set { _Atk = value; }
        }

        /// <summary>
        /// Speep keeps this spelling in both the property and the contract Name. Binary data
        /// identifies the member only by tag 5, so renaming the property would not change stored
        /// messages.
        /// </summary>
        private float _Speep = default(float);
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Speep", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float Speep
        {
            get { return _Speep; }
            set { _Speep = value; }
        }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
