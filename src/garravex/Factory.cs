/*
 * Describes one row of a protobuf-net table: an unsigned ID, two integers and three text fields,
 * on tags 1 to 6 in declaration order. Strings start as empty rather than null, so a message that
 * omits one still yields an empty string. A value equal to its default is not written.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Factory")]
	public class Factory : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// MakeEquip and Num are held as plain text; this class neither parses nor checks their
		/// content.
		/// </summary>
		private string _MakeEquip = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"MakeEquip", DataFormat = DataFormat.Default), DefaultValue("")]
		public string MakeEquip
		{
			get { return _MakeEquip; }
			set { _MakeEquip = value; }
		}
		private int _Level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		private int _Quality;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Quality
		{
			get { return _Quality; }
			set { _Quality = value; }
		}
		private string _Num = string.Empty;
		[ProtoMember(5, IsRequired = false, Name=@"Num", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Num
		{
			get { return _Num; }
			set { _Num = value; }
		}
		private string _Des1 = string.Empty;
		[ProtoMember(6, IsRequired = false, Name=@"Des1", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Des1
		{
			get { return _Des1; }
			set { _Des1 = value; }
		}
		/// <summary>
		/// Holds fields read from the wire whose tags match no member here, so they survive a read
		/// and re-write; protobuf-net creates it only when asked through createIfMissing.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
