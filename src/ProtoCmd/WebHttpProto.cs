/*
 * Protocol-buffer message contracts serialized with protobuf-net: request and response pairs for
 * reward codes, economy entries, login, ping and recharge, plus an error reply. Each class maps
 * private backing fields to numbered ProtoMember properties. The tag numbers, not the declaration
 * order, fix the wire layout, so changing a number breaks compatibility with the other side.
 * TypeRewardInfo and TypeEconomy travel as repeated sub-messages inside the list-bearing messages.
 * Every class implements IExtensible, so fields it does not declare are kept in a lazily created
 * extension object and written back out when the object is serialized again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace ProtoCmd
{
    /// <summary>
    /// Reward entry carried in RespondExchangeActiveCodeCmd.RewardList: an item id and a signed
    /// count. Both members are optional, and a value equal to its DefaultValue of 0 is not written,
    /// so a zero count and a missing count read back the same.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TypeRewardInfo")]
    public class TypeRewardInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates instances through this parameterless constructor when
        /// deserializing.
        /// </summary>
        public TypeRewardInfo() { }

        private uint _ItemId;
        private int _Num;
        /// <summary>
        /// Holds fields whose tags this class does not declare. It stays null until protobuf-net
        /// asks for it with createIfMissing true, which happens when such data arrives.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }
        /// <summary>
        /// Num is signed but encoded as a TwosComplement varint rather than ZigZag, so negative
        /// counts are expensive: -1 takes 10 bytes on the wire where 1 takes one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        /// <summary>
        /// Hands protobuf-net the extension store. Extensible.GetExtensionObject allocates it on
        /// the first request with createIfMissing true; otherwise it returns the current reference,
        /// which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request carrying one code string as field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestExchangeActiveCodeCmd")]
    public class RequestExchangeActiveCodeCmd : global::ProtoBuf.IExtensible
    {
        public RequestExchangeActiveCodeCmd() { }

        /// <summary>
        /// Starting as an empty string matches the DefaultValue, so an unset code is left out of
        /// the payload entirely and decodes back to an empty string rather than null.
        /// </summary>
        private string _code = "";
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Response whose only field is a repeated TypeRewardInfo list. Each reward is written as its
    /// own length-delimited entry under tag 1. An empty list writes nothing, so a reply with no
    /// rewards and an empty payload cannot be told apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RespondExchangeActiveCodeCmd")]
    public class RespondExchangeActiveCodeCmd : global::ProtoBuf.IExtensible
    {
        public RespondExchangeActiveCodeCmd() { }

        /// <summary>
        /// Because the list is readonly and created here, RewardList is never null. protobuf-net
        /// fills it by adding to this instance, so merging into an object that already has entries
        /// appends rather than replaces.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TypeRewardInfo> _RewardList = new global::System.Collections.Generic.List<TypeRewardInfo>();
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// There is no setter: callers change the returned list in place instead of assigning a new
        /// one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"RewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TypeRewardInfo> RewardList
        {
            get { return _RewardList; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Key and value pair, both unsigned, used as the element type of the economy list messages.
    /// Unsigned varints cost one byte for 0 to 127 and two bytes for 128 to 16383; for example, 300
    /// encodes as 0xAC 0x02.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TypeEconomy")]
    public class TypeEconomy : global::ProtoBuf.IExtensible
    {
        public TypeEconomy() { }

        private uint _Key;
        private uint _Value;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request sending TypeEconomy entries under tag 1. Nothing here removes duplicates, so two
    /// entries with the same Key are both sent, in list order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestEconomyListCmd")]
    public class RequestEconomyListCmd : global::ProtoBuf.IExtensible
    {
        public RequestEconomyListCmd() { }

        private readonly global::System.Collections.Generic.List<TypeEconomy> _ClientEconomyList = new global::System.Collections.Generic.List<TypeEconomy>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, Name = @"ClientEconomyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TypeEconomy> ClientEconomyList
        {
            get { return _ClientEconomyList; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Shaped like RequestEconomyListCmd, but its list is named ServerEconomyList. Both use tag 1
    /// with the same element type, so the bytes of one decode as the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RespondEconomyListCmd")]
    public class RespondEconomyListCmd : global::ProtoBuf.IExtensible
    {
        public RespondEconomyListCmd() { }

        /// <summary>
        /// Readonly and created up front, so ServerEconomyList is never null, even when the reply
        /// carried no entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TypeEconomy> _ServerEconomyList = new global::System.Collections.Generic.List<TypeEconomy>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, Name = @"ServerEconomyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TypeEconomy> ServerEconomyList
        {
            get { return _ServerEconomyList; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request naming one economy entry by Key, with Value, AddValue and AddWay at tags 2 to 4. All
    /// four are uint, so a negative amount cannot be expressed: an unchecked cast of -1 becomes
    /// 4294967295, which then costs five bytes as a varint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestAddEconomyCmd")]
    public class RequestAddEconomyCmd : global::ProtoBuf.IExtensible
    {
        public RequestAddEconomyCmd() { }

        private uint _Key;
        private uint _Value;
        private uint _AddValue;
        private uint _AddWay;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"AddValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint AddValue
        {
            get { return _AddValue; }
            set { _AddValue = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"AddWay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint AddWay
        {
            get { return _AddWay; }
            set { _AddWay = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply with a numeric Code and a text Msg. A Code of 0 is not written because it equals the
    /// DefaultValue, so a reply that sets only Msg and one that omits Code decode to the same
    /// object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RespondAddEconomyCmd")]
    public class RespondAddEconomyCmd : global::ProtoBuf.IExtensible
    {
        public RespondAddEconomyCmd() { }

        private uint _Code;
        private string _Msg = "";
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Msg", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string Msg
        {
            get { return _Msg; }
            set { _Msg = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same tags and types as RequestAddEconomyCmd, with UseValue and UseWay at tags 3 and 4. A
    /// payload of either type therefore parses as the other, with the amount and way landing in the
    /// renamed properties.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestUseEconomyCmd")]
    public class RequestUseEconomyCmd : global::ProtoBuf.IExtensible
    {
        public RequestUseEconomyCmd() { }

        private uint _Key;
        private uint _Value;
        private uint _UseValue;
        private uint _UseWay;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"UseValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint UseValue
        {
            get { return _UseValue; }
            set { _UseValue = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"UseWay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint UseWay
        {
            get { return _UseWay; }
            set { _UseWay = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same two-field layout as RespondAddEconomyCmd: Code at tag 1 and Msg at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RespondUseEconomyCmd")]
    public class RespondUseEconomyCmd : global::ProtoBuf.IExtensible
    {
        public RespondUseEconomyCmd() { }

        private uint _Code;
        /// <summary>
        /// An empty Msg equals the DefaultValue and is omitted, so a reply without text decodes
        /// with Msg as an empty string.
        /// </summary>
        private string _Msg = "";
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Msg", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string Msg
        {
            get { return _Msg; }
            set { _Msg = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Error reply with a single unsigned code at tag 1; an absent code reads back as 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RspErrorCmd")]
    public class RspErrorCmd : global::ProtoBuf.IExtensible
    {
        public RspErrorCmd() { }

        private uint _code;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint code
        {
            get { return _code; }
            set { _code = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Login request: Suid and Key are strings at tags 1 and 4, while PlatformId and Timestamp are
    /// unsigned integers at tags 2 and 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestLoginCmd")]
    public class RequestLoginCmd : global::ProtoBuf.IExtensible
    {
        public RequestLoginCmd() { }

        private string _Suid = "";
        private uint _PlatformId;
        private uint _Timestamp;
        private string _Key = "";
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Suid", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string Suid
        {
            get { return _Suid; }
            set { _Suid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"PlatformId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint PlatformId
        {
            get { return _PlatformId; }
            set { _PlatformId = value; }
        }
        /// <summary>
        /// Timestamp is a uint, so it holds at most 4294967295, and a value of 0 is left out of the
        /// payload.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Timestamp
        {
            get { return _Timestamp; }
            set { _Timestamp = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Key", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Login reply with a Code and an AccountId, both unsigned. Each defaults to 0 and 0 is not
    /// serialized, so an AccountId of 0 cannot be told apart from one the sender left out.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RespondLoginCmd")]
    public class RespondLoginCmd : global::ProtoBuf.IExtensible
    {
        public RespondLoginCmd() { }

        private uint _Code;
        private uint _AccountId;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"AccountId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint AccountId
        {
            get { return _AccountId; }
            set { _AccountId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Ping request carrying one Desc string; an empty Desc produces an empty message body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestPingCmd")]
    public class RequestPingCmd : global::ProtoBuf.IExtensible
    {
        public RequestPingCmd() { }

        private string _Desc = "";
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Desc", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string Desc
        {
            get { return _Desc; }
            set { _Desc = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Ping reply with a single unsigned Time value at tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RespondPingCmd")]
    public class RespondPingCmd : global::ProtoBuf.IExtensible
    {
        public RespondPingCmd() { }

        private uint _Time;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Contract with no declared members. Every field that arrives is undeclared, so protobuf-net
    /// stores all of them in the extension object, and an instance built locally serializes to zero
    /// bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LoginDef")]
    public class LoginDef : global::ProtoBuf.IExtensible
    {
        public LoginDef() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Recharge order request holding only an ItemId at tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestRechargeOrderCmd")]
    public class RequestRechargeOrderCmd : global::ProtoBuf.IExtensible
    {
        public RequestRechargeOrderCmd() { }

        private uint _ItemId;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The backing fields are declared ItemId, OrderId, Price, while the tags run OrderId 1, ItemId
    /// 2, Price 3. protobuf-net writes members in tag order, so the declaration order has no effect
    /// on the bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RespondRechargeOrderCmd")]
    public class RespondRechargeOrderCmd : global::ProtoBuf.IExtensible
    {
        public RespondRechargeOrderCmd() { }

        private uint _ItemId;
        private string _OrderId = "";
        private uint _Price;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"OrderId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string OrderId
        {
            get { return _OrderId; }
            set { _OrderId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request carrying an OrderId string at tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestRechargeResultCmd")]
    public class RequestRechargeResultCmd : global::ProtoBuf.IExtensible
    {
        public RequestRechargeResultCmd() { }

        private string _OrderId = "";
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"OrderId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string OrderId
        {
            get { return _OrderId; }
            set { _OrderId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply with five optional members: OrderId at tag 1, Code 2, Price 3, ItemId 4 and Diamond 5.
    /// It shares member names with RespondRechargeOrderCmd but not their tags (ItemId is tag 2
    /// there and tag 4 here), so the two replies are not interchangeable on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RespondRechargeResultCmd")]
    public class RespondRechargeResultCmd : global::ProtoBuf.IExtensible
    {
        public RespondRechargeResultCmd() { }

        private uint _Code;
        private string _OrderId = "";
        private uint _Price;
        private uint _ItemId;
        /// <summary>
        /// Diamond and the other unsigned members default to 0 and are omitted when 0, so a reader
        /// sees 0 both for an explicit zero and for a missing value.
        /// </summary>
        private uint _Diamond;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"OrderId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string OrderId
        {
            get { return _OrderId; }
            set { _OrderId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Diamond
        {
            get { return _Diamond; }
            set { _Diamond = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Confirmation request with the same layout as RequestRechargeResultCmd, OrderId at tag 1, so
    /// nothing in the encoded bytes tells the two apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestRechargeConfirmCmd")]
    public class RequestRechargeConfirmCmd : global::ProtoBuf.IExtensible
    {
        public RequestRechargeConfirmCmd() { }

        private string _OrderId = "";
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"OrderId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string OrderId
        {
            get { return _OrderId; }
            set { _OrderId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
