/*
 * Maps one DongEnemy row to a protobuf-net message: unsigned ID in field 1 and string Enemy in
 * field 2.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"DongEnemy")]
	public class DongEnemy : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Enemy uses tag 0x12 plus a length prefix; an empty string is not written and reads back
		/// as "".
		/// </summary>
		private string _Enemy = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"Enemy", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Enemy
		{
			get { return _Enemy; }
			set { _Enemy = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
