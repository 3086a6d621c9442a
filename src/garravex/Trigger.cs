/*
 * Holds one row of five protobuf-net fields on tags 1 to 5: a uint ID, the strings Name,
 * TriggerType and Rare, and the int TriggerPer.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Trigger")]
	public class Trigger : IExtensible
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
		/// <summary>
		/// TriggerPer is a signed int stored as it is given. Nothing here limits its range, and 0
		/// is not written.
		/// </summary>
		private int _TriggerPer;
		[ProtoMember(3, IsRequired = false, Name=@"TriggerPer", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int TriggerPer
		{
			get { return _TriggerPer; }
			set { _TriggerPer = value; }
		}
		/// <summary>
		/// TriggerType is a string, so any kinds or codes it carries stay as raw text in this
		/// class.
		/// </summary>
		private string _TriggerType = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"TriggerType", DataFormat = DataFormat.Default), DefaultValue("")]
		public string TriggerType
		{
			get { return _TriggerType; }
			set { _TriggerType = value; }
		}
		private string _Rare = string.Empty;
		[ProtoMember(5, IsRequired = false, Name=@"Rare", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Rare
		{
			get { return _Rare; }
			set { _Rare = value; }
		}
		/// <summary>
		/// Tags outside 1 to 5 that are met while reading land in this extension store and are
		/// written back out on save.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
