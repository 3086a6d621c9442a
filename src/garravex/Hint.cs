/*
 * Maps one Hint row to a protobuf-net message: signed ID in field 1 and three strings, UniqueID,
 * CH_Desc and EN_Desc, in fields 2 to 4.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Hint")]
	public class Hint : IExtensible
	{
		
		private int _ID;
		/// <summary>
		/// Unlike the other rows' IDs, this one is a signed int; with plain varint a negative ID
		/// takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private string _UniqueID = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"UniqueID", DataFormat = DataFormat.Default), DefaultValue("")]
		public string UniqueID
		{
			get { return _UniqueID; }
			set { _UniqueID = value; }
		}
		private string _CH_Desc = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"CH_Desc", DataFormat = DataFormat.Default), DefaultValue("")]
		public string CH_Desc
		{
			get { return _CH_Desc; }
			set { _CH_Desc = value; }
		}
		/// <summary>
		/// EN_Desc uses tag 0x22; an empty string is not written and reads back as "".
		/// </summary>
		private string _EN_Desc = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"EN_Desc", DataFormat = DataFormat.Default), DefaultValue("")]
		public string EN_Desc
		{
			get { return _EN_Desc; }
			set { _EN_Desc = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
