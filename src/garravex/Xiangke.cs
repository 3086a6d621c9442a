/*
 * A protobuf-net message for one Xiangke row: an unsigned ID and two strings, Type and Value, as
 * fields 1 to 3. Each field is left off the wire while it holds its default.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Xiangke")]
	public class Xiangke : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Both strings start empty rather than null, so a row read without them still gives empty
		/// strings.
		/// </summary>
		private string _Type = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"Type", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		private string _Value = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"Value", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Value
		{
			get { return _Value; }
			set { _Value = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
