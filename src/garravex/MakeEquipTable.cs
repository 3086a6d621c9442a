/*
 * Holds a table name (tag 1) and a repeated list of MakeEquip rows (tag 2) in one protobuf-net
 * message. Unknown fields are kept in the extension store.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace garravex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MakeEquipTable")]
    public partial class MakeEquipTable : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        private string _tname = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"tname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tname
        {
            get { return _tname; }
            set { _tname = value; }
        }

        /// <summary>
        /// Getter-only list created with the object, so protobuf-net adds decoded rows to it rather
        /// than assigning a new list. Deserializing into a populated instance appends to the rows
        /// already there.
        /// </summary>
        private global::System.Collections.Generic.List<MakeEquip> _tlist = new global::System.Collections.Generic.List<MakeEquip>();
        [global::ProtoBuf.ProtoMember(2, Name = @"tlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MakeEquip> tlist
        {
            get { return _tlist; }
        }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
