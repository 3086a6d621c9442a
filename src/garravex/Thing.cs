/*
 * Holds one row of ten protobuf-net fields on tags 1 to 10: the uints ID and Type, the int
 * Trigger, and the strings Name, Des1 and Des2. It also has two pairs of an int and a string, Yes
 * with YesNum and No with NoNum. Zero numbers and empty strings are never written, and ThingTable
 * lists these rows.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Thing")]
	public class Thing : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Type here is unsigned, so unlike the signed Trigger it cannot hold a negative value from
		/// the wire.
		/// </summary>
		private uint _Type;
		[ProtoMember(2, IsRequired = false, Name=@"Type", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		private int _Trigger;
		[ProtoMember(3, IsRequired = false, Name=@"Trigger", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Trigger
		{
			get { return _Trigger; }
			set { _Trigger = value; }
		}
		private string _Name = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"Name", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private string _Des1 = string.Empty;
		[ProtoMember(5, IsRequired = false, Name=@"Des1", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Des1
		{
			get { return _Des1; }
			set { _Des1 = value; }
		}
		private string _Des2 = string.Empty;
		[ProtoMember(6, IsRequired = false, Name=@"Des2", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Des2
		{
			get { return _Des2; }
			set { _Des2 = value; }
		}
		private int _Yes;
		[ProtoMember(7, IsRequired = false, Name=@"Yes", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Yes
		{
			get { return _Yes; }
			set { _Yes = value; }
		}
		/// <summary>
		/// YesNum is text even though Yes beside it is an int, so any number inside it stays
		/// unparsed here. The same holds for NoNum.
		/// </summary>
		private string _YesNum = string.Empty;
		[ProtoMember(8, IsRequired = false, Name=@"YesNum", DataFormat = DataFormat.Default), DefaultValue("")]
		public string YesNum
		{
			get { return _YesNum; }
			set { _YesNum = value; }
		}
		/// <summary>
		/// No is a signed int on tag 9. A value of 2 is written as 48 02, and 0 is left out.
		/// </summary>
		private int _No;
		[ProtoMember(9, IsRequired = false, Name=@"No", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int No
		{
			get { return _No; }
			set { _No = value; }
		}
		private string _NoNum = string.Empty;
		[ProtoMember(10, IsRequired = false, Name=@"NoNum", DataFormat = DataFormat.Default), DefaultValue("")]
		public string NoNum
		{
			get { return _NoNum; }
			set { _NoNum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
