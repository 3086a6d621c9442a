/*
 * protobuf-net contract for one Bar record with six optional members: the unsigned ID, ItemPrice
 * and Reward, and the strings Name, Price and Gailv. Unsigned members default to 0 and strings to
 * empty text, and a member equal to its default is not written.
 */
using System;
using ProtoBuf;



namespace garravex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Bar")]
    public class Bar : global::ProtoBuf.IExtensible
    {
        public Bar() { }

        private uint _ID;
        private string _Name = "";
        private uint _ItemPrice;
        /// <summary>
        /// Price is text at tag 4 while ItemPrice is an unsigned number at tag 3, so any arithmetic
        /// on Price needs the string parsed first, and an empty Price means the field was absent or
        /// blank.
        /// </summary>
        private string _Price = "";
        private string _Gailv = "";
        private uint _Reward;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tags 1 to 6 follow the declaration order here. A new member needs an unused tag to keep
        /// existing data readable.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ItemPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ItemPrice
        {
            get { return _ItemPrice; }
            set { _ItemPrice = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Price", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Gailv", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string Gailv
        {
            get { return _Gailv; }
            set { _Gailv = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"Reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Reward
        {
            get { return _Reward; }
            set { _Reward = value; }
        }
        /// <summary>
        /// Gives protobuf-net the store for fields with tags Bar does not declare; it is created
        /// only when such a field is read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
