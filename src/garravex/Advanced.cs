/*
 * Declares the AdvancedTable message, a name under tag 1 plus repeated Advanced rows under tag 2,
 * and the Advanced row message it carries. A row has a fixed-width unsigned ID, a Cost string and
 * eight signed integers. They form two parallel groups of four, R_ and E_, with the same suffixes,
 * under tags 3 to 6 and 7 to 10. protobuf-net reads and writes both classes through their
 * attributes, and the extension object keeps any unknown tags.
 */
namespace garravex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="AdvancedTable")]
    [Serializable]
    public class AdvancedTable : IExtensible
    {
        /// <summary>
        /// Readonly and filled in place, since tlist has no setter; protobuf-net appends decoded
        /// Advanced rows here.
        /// </summary>
        private readonly List<Advanced> _tlist = new List<Advanced>();
        private IExtension extensionObject;
        private string _tname = string.Empty;

        [ProtoMember(1, IsRequired=false, Name="tname", DataFormat=DataFormat.Default), DefaultValue("")]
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
        public List<Advanced> tlist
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

    [ProtoContract(Name="Advanced")]
    [Serializable]
    public class Advanced : IExtensible
    {
        /// <summary>
        /// ID is declared first among the fields but its property comes last; on the wire only its
        /// tag 1 matters. Moving members around the class changes nothing, while renumbering a tag
        /// breaks reading of existing data.
        /// </summary>
        private uint _ID;
        private int _R_ATS;
        private int _R_AWL;
        private int _R_AZL;
        private int _R_ASD;
        private int _E_ATS;
        private int _E_AWL;
        private int _E_AZL;
        private int _E_ASD;
        private IExtension extensionObject;
        /// <summary>
        /// Cost is held as a string, so this class applies no numeric range or format to it; it
        /// starts empty rather than null.
        /// </summary>
        private string _Cost = string.Empty;

        [DefaultValue(""), ProtoMember(2, IsRequired=false, Name="Cost", DataFormat=DataFormat.Default)]
        public string Cost
        {
            get
            {
                return this._Cost;
            }
            set
            {
                this._Cost = value;
            }
        }

        /// <summary>
        /// The signed integers use FixedSize, so each takes 4 bytes as sfixed32. A negative value
        /// such as -1 stays 4 bytes instead of the 10 a plain varint int32 needs, and 0 is skipped
        /// because of DefaultValue(0).
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="R_ATS", DataFormat=DataFormat.FixedSize), DefaultValue(0)]
        public int R_ATS
        {
            get
            {
                return this._R_ATS;
            }
            set
            {
                this._R_ATS = value;
            }
        }

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="R_AWL", DataFormat=DataFormat.FixedSize)]
        public int R_AWL
        {
            get
            {
                return this._R_AWL;
            }
            set
            {
                this._R_AWL = value;
            }
        }

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="R_AZL", DataFormat=DataFormat.FixedSize)]
        public int R_AZL
        {
            get
            {
                return this._R_AZL;
            }
            set
            {
                this._R_AZL = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="R_ASD", DataFormat=DataFormat.FixedSize), DefaultValue(0)]
        public int R_ASD
        {
            get
            {
                return this._R_ASD;
            }
            set
            {
                this._R_ASD = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="E_ATS", DataFormat=DataFormat.FixedSize), DefaultValue(0)]
        public int E_ATS
        {
            get
            {
                return this._E_ATS;
            }
            set
            {
                this._E_ATS = value;
            }
        }

        [DefaultValue(0), ProtoMember(8, IsRequired=false, Name="E_AWL", DataFormat=DataFormat.FixedSize)]
        public int E_AWL
        {
            get
            {
                return this._E_AWL;
            }
            set
            {
                this._E_AWL = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="E_AZL", DataFormat=DataFormat.FixedSize), DefaultValue(0)]
        public int E_AZL
        {
            get
            {
                return this._E_AZL;
            }
            set
            {
                this._E_AZL = value;
            }
        }

        [ProtoMember(10, IsRequired=false, Name="E_ASD", DataFormat=DataFormat.FixedSize), DefaultValue(0)]
        public int E_ASD
        {
            get
            {
                return this._E_ASD;
            }
            set
            {
                this._E_ASD = value;
            }
        }

        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="ID", DataFormat=DataFormat.FixedSize)]
        public uint ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        /// <summary>
        /// Explicit interface implementation, so GetExtensionObject is reachable only through an
        /// IExtensible reference, not through an Advanced variable.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
