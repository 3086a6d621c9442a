/*
 * Declares the BuffTable message, a name under tag 1 with repeated Buff rows under tag 2, and the
 * Buff row with fifteen tagged fields. The row mixes three encodings: unsigned integers written as
 * fixed32, booleans written as varints and strings written length-prefixed. Every field is
 * optional and has a DefaultValue, so a row with only a nonzero ID set serializes to just that one
 * field. As with the other tables, unknown tags go into a lazily created extension object.
 */
namespace garravex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="BuffTable")]
    [Serializable]
    public class BuffTable : IExtensible
    {
        /// <summary>
        /// Readonly and never null; since tlist exposes only a getter, decoding fills this instance
        /// rather than assigning a new list.
        /// </summary>
        private readonly List<Buff> _tlist = new List<Buff>();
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
        public List<Buff> tlist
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

    [ProtoContract(Name="Buff")]
    [Serializable]
    public class Buff : IExtensible
    {
        /// <summary>
        /// Type, SubType, CleanType, Target and ValueType are uint codes with no range check in
        /// this class; any value up to 4294967295 is stored and written as given.
        /// </summary>
        private uint _ID;
        private uint _Type;
        private uint _SubType;
        private uint _CleanType;
        private uint _Target;
        private bool _IsHand;
        private bool _IsAOE;
        private uint _ValueType;
        private bool _IsShowAttackEffect;
        private IExtension extensionObject;
        /// <summary>
        /// The six string fields start as string.Empty, so a Buff decoded from data that omits,
        /// say, Dec returns an empty string, not null.
        /// </summary>
        private string _Name = string.Empty;
        private string _Dec = string.Empty;
        private string _EnExist = string.Empty;
        private string _BuffIcon = string.Empty;
        private string _ToEffect = string.Empty;
        private string _CleanDebuffDec = string.Empty;

        [ProtoMember(1, IsRequired=false, Name="ID", DataFormat=DataFormat.FixedSize), DefaultValue(0L)]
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
        /// Fixed 4-byte encoding: a Type of 3 costs 4 bytes where a varint would need 1, while
        /// values of 2^28 and above are smaller this way.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="Type", DataFormat=DataFormat.FixedSize), DefaultValue(0L)]
        public uint Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="SubType", DataFormat=DataFormat.FixedSize)]
        public uint SubType
        {
            get
            {
                return this._SubType;
            }
            set
            {
                this._SubType = value;
            }
        }

        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="CleanType", DataFormat=DataFormat.FixedSize)]
        public uint CleanType
        {
            get
            {
                return this._CleanType;
            }
            set
            {
                this._CleanType = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="Name", DataFormat=DataFormat.Default), DefaultValue("")]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="Dec", DataFormat=DataFormat.Default), DefaultValue("")]
        public string Dec
        {
            get
            {
                return this._Dec;
            }
            set
            {
                this._Dec = value;
            }
        }

        /// <summary>
        /// Target sits at tag 7 between the string fields; tag numbers, not declaration order,
        /// decide how a field is matched when read back.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="Target", DataFormat=DataFormat.FixedSize), DefaultValue(0L)]
        public uint Target
        {
            get
            {
                return this._Target;
            }
            set
            {
                this._Target = value;
            }
        }

        /// <summary>
        /// Booleans use DataFormat.Default, a varint of 0 or 1. false equals the DefaultValue and
        /// is not written, so only true flags appear in the output.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="IsHand", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool IsHand
        {
            get
            {
                return this._IsHand;
            }
            set
            {
                this._IsHand = value;
            }
        }

        [DefaultValue(false), ProtoMember(9, IsRequired=false, Name="IsAOE", DataFormat=DataFormat.Default)]
        public bool IsAOE
        {
            get
            {
                return this._IsAOE;
            }
            set
            {
                this._IsAOE = value;
            }
        }

        [ProtoMember(10, IsRequired=false, Name="ValueType", DataFormat=DataFormat.FixedSize), DefaultValue(0L)]
        public uint ValueType
        {
            get
            {
                return this._ValueType;
            }
            set
            {
                this._ValueType = value;
            }
        }

        [ProtoMember(11, IsRequired=false, Name="EnExist", DataFormat=DataFormat.Default), DefaultValue("")]
        public string EnExist
        {
            get
            {
                return this._EnExist;
            }
            set
            {
                this._EnExist = value;
            }
        }

        [ProtoMember(12, IsRequired=false, Name="BuffIcon", DataFormat=DataFormat.Default), DefaultValue("")]
        public string BuffIcon
        {
            get
            {
                return this._BuffIcon;
            }
            set
            {
                this._BuffIcon = value;
            }
        }

        /// <summary>
        /// Like IsHand and IsAOE, a false IsShowAttackEffect cannot be told apart on the wire from
        /// a field that was never set.
        /// </summary>
        [ProtoMember(13, IsRequired=false, Name="IsShowAttackEffect", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool IsShowAttackEffect
        {
            get
            {
                return this._IsShowAttackEffect;
            }
            set
            {
                this._IsShowAttackEffect = value;
            }
        }

        /// <summary>
        /// ToEffect and EnExist are plain strings here; whatever structure they hold is not checked
        /// when set or decoded.
        /// </summary>
        [ProtoMember(14, IsRequired=false, Name="ToEffect", DataFormat=DataFormat.Default), DefaultValue("")]
        public string ToEffect
        {
            get
            {
                return this._ToEffect;
            }
            set
            {
                this._ToEffect = value;
            }
        }

        [DefaultValue(""), ProtoMember(15, IsRequired=false, Name="CleanDebuffDec", DataFormat=DataFormat.Default)]
        public string CleanDebuffDec
        {
            get
            {
                return this._CleanDebuffDec;
            }
            set
            {
                this._CleanDebuffDec = value;
            }
        }

        /// <summary>
        /// Returns the shared extension storage; passing true creates it on first use, as happens
        /// when protobuf-net meets a tag this class lacks.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
