/*
 * Pairs a UiName string with a uint SoundId in a two-field protobuf-net row, which SoundUITable
 * lists.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"SoundUI")]
	public class SoundUI : IExtensible
	{
		
		private string _UiName = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"UiName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string UiName
		{
			get { return _UiName; }
			set { _UiName = value; }
		}
		/// <summary>
		/// SoundId is only stored, and this class does no lookup with it. A value of 0 is the
		/// default and is not written.
		/// </summary>
		private uint _SoundId;
		[ProtoMember(2, IsRequired = false, Name=@"SoundId", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint SoundId
		{
			get { return _SoundId; }
			set { _SoundId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
