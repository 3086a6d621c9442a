/*
 * Describes one Information record, an int ID and TYPE with TEXT and COLOR strings, serialized by
 * protobuf-net and gathered by InformationTable.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Information")]
	public class Information : IExtensible
	{
		
		private int _ID;
		/// <summary>
		/// Unlike the uint IDs in the other records, this ID is signed. TwosComplement writes a
		/// varint, so ID 5 takes one byte but -5 takes ten.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private string _TEXT = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"TEXT", DataFormat = DataFormat.Default), DefaultValue("")]
		public string TEXT
		{
			get { return _TEXT; }
			set { _TEXT = value; }
		}
		private string _COLOR = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"COLOR", DataFormat = DataFormat.Default), DefaultValue("")]
		public string COLOR
		{
			get { return _COLOR; }
			set { _COLOR = value; }
		}
		private int _TYPE;
		[ProtoMember(4, IsRequired = false, Name=@"TYPE", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int TYPE
		{
			get { return _TYPE; }
			set { _TYPE = value; }
		}
		/// <summary>
		/// Holds fields whose tags this class does not declare, so unknown data survives a read
		/// followed by a write. Extensible creates it only when asked with createIfMissing true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
