/*
 * Holds one Npc row, a uint ID, SayID and Dorp strings and DeleteNpc and IsBattle flags, as a
 * protobuf-net message collected by NpcTable.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Npc")]
	public class Npc : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// SayID is a string even though ID is a uint, so it is stored as text and never parsed
		/// here.
		/// </summary>
		private string _SayID = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"SayID", DataFormat = DataFormat.Default), DefaultValue("")]
		public string SayID
		{
			get { return _SayID; }
			set { _SayID = value; }
		}
		private string _Dorp = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"Dorp", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Dorp
		{
			get { return _Dorp; }
			set { _Dorp = value; }
		}
		/// <summary>
		/// False is the declared default and is skipped when writing, so only a true DeleteNpc or
		/// IsBattle appears in the data.
		/// </summary>
		private bool _DeleteNpc;
		[ProtoMember(4, IsRequired = false, Name=@"DeleteNpc", DataFormat = DataFormat.Default), DefaultValue(false)]
		public bool DeleteNpc
		{
			get { return _DeleteNpc; }
			set { _DeleteNpc = value; }
		}
		private bool _IsBattle;
		[ProtoMember(5, IsRequired = false, Name=@"IsBattle", DataFormat = DataFormat.Default), DefaultValue(false)]
		public bool IsBattle
		{
			get { return _IsBattle; }
			set { _IsBattle = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
