/*
 * Holds one Mapping row, a uint ID, a Paibian string and an int Num, as a protobuf-net message
 * collected by MappingTable.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Mapping")]
	public class Mapping : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Paibian is stored as an opaque string and starts empty, so a missing tag 2 reads back as
		/// "" rather than null.
		/// </summary>
		private string _Paibian = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"Paibian", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Paibian
		{
			get { return _Paibian; }
			set { _Paibian = value; }
		}
		private int _Num;
		[ProtoMember(3, IsRequired = false, Name=@"Num", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Num
		{
			get { return _Num; }
			set { _Num = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
