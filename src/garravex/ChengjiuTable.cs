/*
 * Declares ChengjiuTable, a protobuf-net message with a name under tag 1 and a repeated list of
 * Chengjiu rows under tag 2, plus an extension slot for unknown tags.
 */
namespace garravex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="ChengjiuTable")]
    public class ChengjiuTable : IExtensible
    {
        /// <summary>
        /// No setter on tlist, so rows decoded from data are added to this readonly list, which is
        /// empty rather than null when none arrive.
        /// </summary>
        private readonly List<Chengjiu> _tlist = new List<Chengjiu>();
        private IExtension extensionObject;
        private string _tname = string.Empty;

        [DefaultValue(""), ProtoMember(1, IsRequired=false, Name="tname", DataFormat=DataFormat.Default)]
        public string tname
        {
            get
            {
                return this._tname;
            }
            set
            {
                this._tname = value;
            }
        }

        [ProtoMember(2, Name="tlist", DataFormat=DataFormat.Default)]
        public List<Chengjiu> tlist
        {
            get
            {
                return this._tlist;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
