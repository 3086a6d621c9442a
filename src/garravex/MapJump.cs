/*
 * Holds one MapJump row for protobuf-net, collected by MapJumpTable: a uint ID, Name, Dia and
 * NeedItem strings, and a uint Jump. The properties store values as given, and nothing here parses
 * NeedItem or checks Jump.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"MapJump")]
	public class MapJump : IExtensible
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
		private string _Dia = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"Dia", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Dia
		{
			get { return _Dia; }
			set { _Dia = value; }
		}
		/// <summary>
		/// NeedItem is kept as raw text whatever it contains. Empty is the default and is not
		/// written.
		/// </summary>
		private string _NeedItem = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"NeedItem", DataFormat = DataFormat.Default), DefaultValue("")]
		public string NeedItem
		{
			get { return _NeedItem; }
			set { _NeedItem = value; }
		}
		/// <summary>
		/// Jump is unsigned. A value of 0 matches DefaultValue, so it is left off the wire and
		/// reads back as 0.
		/// </summary>
		private uint _Jump;
		[ProtoMember(5, IsRequired = false, Name=@"Jump", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint Jump
		{
			get { return _Jump; }
			set { _Jump = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
