/*
 * Holds one ItemUse row, a uint ID and Type, a float Param and a Des string, as a protobuf-net
 * message listed by ItemUseTable.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"ItemUse")]
	public class ItemUse : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private uint _Type;
		[ProtoMember(2, IsRequired = false, Name=@"Type", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		private float _Param;
		/// <summary>
		/// FixedSize stores Param as a 4-byte float rather than a varint, so 0.5 and 1000.0 each
		/// take four bytes. A value of 0 matches the default and is left out.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"Param", DataFormat = DataFormat.FixedSize), DefaultValue(0f)]
		public float Param
		{
			get { return _Param; }
			set { _Param = value; }
		}
		private string _Des = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"Des", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Des
		{
			get { return _Des; }
			set { _Des = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
