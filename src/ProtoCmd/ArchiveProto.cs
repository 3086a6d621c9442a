/*
 * Wire contracts, for protobuf-net, of the save-archive exchange with the server. An upload
 * request carries the archive as a list of strings, and its finish reply carries a Code. A
 * download request has no fields, and its reply carries a Code and the list. Each class keeps
 * fields it does not know in its extension object, so they survive a decode and re-encode. Field
 * numbers are the tags on the wire and must match the server's.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace ProtoCmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestUpArchiveCmd")]
    public class RequestUpArchiveCmd : global::ProtoBuf.IExtensible
    {
        public RequestUpArchiveCmd() { }

        /// <summary>
        /// Getter-only and never null: protobuf-net fills it by adding to this list when decoding,
        /// and callers add their strings to it before sending.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _JsonList = new global::System.Collections.Generic.List<string>();
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Repeated field 1; an empty list writes nothing, and the receiver then decodes an empty
        /// list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"JsonList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> JsonList
        {
            get { return _JsonList; }
        }

        /// <summary>
        /// Hands protobuf-net the store for unknown fields, made lazily only when createIfMissing
        /// is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestDownArchiveCmd")]
    public class RequestDownArchiveCmd : global::ProtoBuf.IExtensible
    {
        public RequestDownArchiveCmd() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RespondFinishUpArchiveCmd")]
    public class RespondFinishUpArchiveCmd : global::ProtoBuf.IExtensible
    {
        public RespondFinishUpArchiveCmd() { }

        private uint _Code;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Not required and defaulting to 0, so a Code of 0 is not written and an absent Code
        /// decodes as 0; TwosComplement sends it as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RespondFinishDownArchiveCmd")]
    public class RespondFinishDownArchiveCmd : global::ProtoBuf.IExtensible
    {
        public RespondFinishDownArchiveCmd() { }

        private uint _Code;
        private readonly global::System.Collections.Generic.List<string> _JsonList = new global::System.Collections.Generic.List<string>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        /// <summary>
        /// Tag 2 here, unlike tag 1 in the upload request, because tag 1 is the Code.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"JsonList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> JsonList
        {
            get { return _JsonList; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
