/*
 * Maps one Activity row to a protobuf-net message: unsigned ID in field 1, strings Explain3 and
 * Name in fields 2 and 3; fields the class does not declare are kept by the extension object.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Activity")]
	public class Activity : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Starts as empty so a message without field 2 reads back as "" rather than null.
		/// </summary>
		private string _Explain3 = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"Explain3", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Explain3
		{
			get { return _Explain3; }
			set { _Explain3 = value; }
		}
		private string _Name = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"Name", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
