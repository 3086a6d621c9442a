/*
 * Defines one skill row as a protobuf-net message of nine values on tags 1 to 9: a uint ID, the
 * ints Cost and music, and six strings. Every member is optional and has a DefaultValue, so zero
 * numbers and empty strings are left off the wire. When a tag is missing on read, the member comes
 * back as that same default.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Skill")]
	public class Skill : IExtensible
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
		private string _Icon = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"Icon", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}
		private string _Dec = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"Dec", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Dec
		{
			get { return _Dec; }
			set { _Dec = value; }
		}
		/// <summary>
		/// Cost is a signed varint, so a negative cost is accepted here but takes ten bytes. A cost
		/// of 5 is written as 28 05.
		/// </summary>
		private int _Cost;
		[ProtoMember(5, IsRequired = false, Name=@"Cost", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Cost
		{
			get { return _Cost; }
			set { _Cost = value; }
		}
		private string _Value = string.Empty;
		/// <summary>
		/// Value and Bufflist are held as raw strings, and nothing in this class splits or checks
		/// their contents.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name=@"Value", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Value
		{
			get { return _Value; }
			set { _Value = value; }
		}
		private string _Bufflist = string.Empty;
		[ProtoMember(7, IsRequired = false, Name=@"Bufflist", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Bufflist
		{
			get { return _Bufflist; }
			set { _Bufflist = value; }
		}
		private string _mastery = string.Empty;
		[ProtoMember(8, IsRequired = false, Name=@"mastery", DataFormat = DataFormat.Default), DefaultValue("")]
		public string mastery
		{
			get { return _mastery; }
			set { _mastery = value; }
		}
		private int _music;
		[ProtoMember(9, IsRequired = false, Name=@"music", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int music
		{
			get { return _music; }
			set { _music = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
