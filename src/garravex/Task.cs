/*
 * Defines one task row for protobuf-net with thirteen optional members on tags 1 to 13: the uints
 * ID and Ction, three strings, seven ints and the bool IsCanGiveUp. Each member carries a
 * DefaultValue, so zeros, empty strings and false are not written. A reader that meets a missing
 * tag keeps that member at its default. The class only stores values and ties no member to
 * another.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Task")]
	public class Task : IExtensible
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
		private string _Des = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"Des", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Des
		{
			get { return _Des; }
			set { _Des = value; }
		}
		private string _Rare = string.Empty;
		/// <summary>
		/// Rare is text here rather than a number, and nothing in this class parses it.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"Rare", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Rare
		{
			get { return _Rare; }
			set { _Rare = value; }
		}
		private int _Type;
		[ProtoMember(5, IsRequired = false, Name=@"Type", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		private int _SubType;
		[ProtoMember(6, IsRequired = false, Name=@"SubType", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int SubType
		{
			get { return _SubType; }
			set { _SubType = value; }
		}
		private int _Trigger;
		[ProtoMember(7, IsRequired = false, Name=@"Trigger", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Trigger
		{
			get { return _Trigger; }
			set { _Trigger = value; }
		}
		/// <summary>
		/// Ction is unsigned while CtionNum beside it is signed. Ction tops out at 4294967295 in
		/// five varint bytes, and a negative CtionNum takes ten.
		/// </summary>
		private uint _Ction;
		[ProtoMember(8, IsRequired = false, Name=@"Ction", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint Ction
		{
			get { return _Ction; }
			set { _Ction = value; }
		}
		private int _CtionNum;
		[ProtoMember(9, IsRequired = false, Name=@"CtionNum", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int CtionNum
		{
			get { return _CtionNum; }
			set { _CtionNum = value; }
		}
		private int _MakeCtion;
		[ProtoMember(10, IsRequired = false, Name=@"MakeCtion", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int MakeCtion
		{
			get { return _MakeCtion; }
			set { _MakeCtion = value; }
		}
		/// <summary>
		/// Drop and DropNum are two separate ints, and nothing here keeps DropNum at zero when Drop
		/// is zero.
		/// </summary>
		private int _Drop;
		[ProtoMember(11, IsRequired = false, Name=@"Drop", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Drop
		{
			get { return _Drop; }
			set { _Drop = value; }
		}
		private int _DropNum;
		[ProtoMember(12, IsRequired = false, Name=@"DropNum", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int DropNum
		{
			get { return _DropNum; }
			set { _DropNum = value; }
		}
		/// <summary>
		/// IsCanGiveUp defaults to false and is written only when true, as 68 01 for tag 13.
		/// </summary>
		private bool _IsCanGiveUp;
		[ProtoMember(13, IsRequired = false, Name=@"IsCanGiveUp", DataFormat = DataFormat.Default), DefaultValue(false)]
		public bool IsCanGiveUp
		{
			get { return _IsCanGiveUp; }
			set { _IsCanGiveUp = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
