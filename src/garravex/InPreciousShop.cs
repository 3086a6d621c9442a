/*
 * Carries one record of an ID plus Name and Icon strings as a protobuf-net message, and
 * InPreciousShopTable holds a list of them. The properties only read and write their backing
 * fields and check nothing.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"InPreciousShop")]
	public class InPreciousShop : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Starts as empty rather than null, so a message without tag 2 reads back with Name equal
		/// to "".
		/// </summary>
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
