/*
 * Pairs a uint ID with a Level string in a two-field protobuf-net row, which TriggerLevelTable
 * lists.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"TriggerLevel")]
	public class TriggerLevel : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Level is text rather than a number, so the class holds whatever string it is given and
		/// writes nothing when that string is empty.
		/// </summary>
		private string _Level = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"Level", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
