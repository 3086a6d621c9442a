/*
 * Holds one row for protobuf-net: an unsigned ID, an integer Rare and twelve text fields, on tags
 * 1 to 14. Apart from ID and Rare, every value, including Hp, Atk and the other named values, is
 * stored as a string and is not parsed or checked here. Every member is optional with a zero or
 * empty default. Defaults are skipped on write, and missing fields read back as those defaults.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Formation")]
	public class Formation : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private string _Name = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		/// <summary>
		/// Encoded as a signed varint, so 3 takes one byte and -3 takes ten.
		/// </summary>
		private int _Rare;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Rare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Rare
		{
			get { return _Rare; }
			set { _Rare = value; }
		}
		private string _Icon = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"Icon", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}
		private string _Des = string.Empty;
		[ProtoMember(5, IsRequired = false, Name=@"Des", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Des
		{
			get { return _Des; }
			set { _Des = value; }
		}
		private string _Des2 = string.Empty;
		[ProtoMember(6, IsRequired = false, Name=@"Des2", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Des2
		{
			get { return _Des2; }
			set { _Des2 = value; }
		}
		private string _CleanDebuff = string.Empty;
		[ProtoMember(7, IsRequired = false, Name=@"CleanDebuff", DataFormat = DataFormat.Default), DefaultValue("")]
		public string CleanDebuff
		{
			get { return _CleanDebuff; }
			set { _CleanDebuff = value; }
		}
		/// <summary>
		/// Hp through Value are text, so an amount such as 150 travels as a three-character string
		/// with a length prefix, not as a varint.
		/// </summary>
		private string _Hp = string.Empty;
		[ProtoMember(8, IsRequired = false, Name=@"Hp", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Hp
		{
			get { return _Hp; }
			set { _Hp = value; }
		}
		private string _Atk = string.Empty;
		[ProtoMember(9, IsRequired = false, Name=@"Atk", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Atk
		{
			get { return _Atk; }
			set { _Atk = value; }
		}
		private string _Sp = string.Empty;
		[ProtoMember(10, IsRequired = false, Name=@"Sp", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Sp
		{
			get { return _Sp; }
			set { _Sp = value; }
		}
		private string _Crit = string.Empty;
		[ProtoMember(11, IsRequired = false, Name=@"Crit", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Crit
		{
			get { return _Crit; }
			set { _Crit = value; }
		}
		private string _Mianshang = string.Empty;
		[ProtoMember(12, IsRequired = false, Name=@"Mianshang", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Mianshang
		{
			get { return _Mianshang; }
			set { _Mianshang = value; }
		}
		private string _Mp = string.Empty;
		[ProtoMember(13, IsRequired = false, Name=@"Mp", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Mp
		{
			get { return _Mp; }
			set { _Mp = value; }
		}
		/// <summary>
		/// Tag 14 is the highest here and still below 16, so every key in this message fits in a
		/// single byte (14 &lt;&lt; 3 | 2 = 114).
		/// </summary>
		private string _Value = string.Empty;
		[ProtoMember(14, IsRequired = false, Name=@"Value", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Value
		{
			get { return _Value; }
			set { _Value = value; }
		}
		/// <summary>
		/// Keeps fields with tags not declared here, so that reading and re-writing a message does
		/// not drop them; protobuf-net creates it lazily when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
