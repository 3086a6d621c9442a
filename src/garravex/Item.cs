/*
 * Describes one Item record for protobuf-net with thirteen tagged members, and ItemTable collects
 * the rows. They cover identity (ID, Type, SubType), text (Name, Icon, Des), Quality and MaxNum,
 * and flags with a SalePrice. Each property stores what it is given, so no flag gates any other
 * value in this class.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Item")]
	public class Item : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Type and SubType are independent uints, and nothing here ties a SubType to a Type.
		/// </summary>
		private uint _Type;
		[ProtoMember(2, IsRequired = false, Name=@"Type", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		private uint _SubType;
		[ProtoMember(3, IsRequired = false, Name=@"SubType", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint SubType
		{
			get { return _SubType; }
			set { _SubType = value; }
		}
		private string _Name = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"Name", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private string _Icon = string.Empty;
		[ProtoMember(5, IsRequired = false, Name=@"Icon", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}
		private string _Des = string.Empty;
		[ProtoMember(6, IsRequired = false, Name=@"Des", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Des
		{
			get { return _Des; }
			set { _Des = value; }
		}
		/// <summary>
		/// Quality and MaxNum are signed ints, so negative values round-trip, though each negative
		/// value costs ten bytes as a TwosComplement varint.
		/// </summary>
		private int _Quality;
		[ProtoMember(7, IsRequired = false, Name=@"Quality", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Quality
		{
			get { return _Quality; }
			set { _Quality = value; }
		}
		private int _MaxNum;
		[ProtoMember(8, IsRequired = false, Name=@"MaxNum", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int MaxNum
		{
			get { return _MaxNum; }
			set { _MaxNum = value; }
		}
		/// <summary>
		/// Each bool defaults to false, and protobuf-net skips a member equal to its DefaultValue.
		/// Only true flags reach the wire, each as a one-byte varint after its tag.
		/// </summary>
		private bool _CanUse;
		[ProtoMember(9, IsRequired = false, Name=@"CanUse", DataFormat = DataFormat.Default), DefaultValue(false)]
		public bool CanUse
		{
			get { return _CanUse; }
			set { _CanUse = value; }
		}
		private bool _CanSale;
		[ProtoMember(10, IsRequired = false, Name=@"CanSale", DataFormat = DataFormat.Default), DefaultValue(false)]
		public bool CanSale
		{
			get { return _CanSale; }
			set { _CanSale = value; }
		}
		/// <summary>
		/// SalePrice is kept even when CanSale is false, since the class does not clear or check
		/// it. A value of 0 is not written.
		/// </summary>
		private uint _SalePrice;
		[ProtoMember(11, IsRequired = false, Name=@"SalePrice", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint SalePrice
		{
			get { return _SalePrice; }
			set { _SalePrice = value; }
		}
		private bool _CanSynthetic;
		[ProtoMember(12, IsRequired = false, Name=@"CanSynthetic", DataFormat = DataFormat.Default), DefaultValue(false)]
		public bool CanSynthetic
		{
			get { return _CanSynthetic; }
			set { _CanSynthetic = value; }
		}
		private bool _CanSplit;
		[ProtoMember(13, IsRequired = false, Name=@"CanSplit", DataFormat = DataFormat.Default), DefaultValue(false)]
		public bool CanSplit
		{
			get { return _CanSplit; }
			set { _CanSplit = value; }
		}
		/// <summary>
		/// Keeps fields with tags this class does not declare, so reading and rewriting an Item
		/// preserves them.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
