/*
 * Defines a protobuf-net message with three optional fields: a fixed-width unsigned ID under tag
 * 1, a string Coupon under tag 2 and a fixed-width unsigned Reward under tag 3. Fields with
 * unknown tags are kept for round trips.
 */
namespace garravex
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="Activity8")]
    [Serializable]
    public class Activity8 : IExtensible
    {
        private uint _ID;
        private uint _Reward;
        private IExtension extensionObject;
        private string _Coupon = string.Empty;

        /// <summary>
        /// FixedSize writes the value as a 4-byte fixed32 whatever its size, so 1 costs as much as
        /// 4000000000; with DefaultValue 0, a zero ID is not written at all.
        /// </summary>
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

        [ProtoMember(2, IsRequired=false, Name="Coupon", DataFormat=DataFormat.Default), DefaultValue("")]
        public string Coupon
        {
            get
            {
                return this._Coupon;
            }
            set
            {
                this._Coupon = value;
            }
        }

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="Reward", DataFormat=DataFormat.FixedSize)]
        public uint Reward
        {
            get
            {
                return this._Reward;
            }
            set
            {
                this._Reward = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
