/*
 * Represents one protobuf-net row made of an unsigned ID followed by five pairs of text fields,
 * each pair a SubType string and a Drop string. The pairs interleave on the wire: pair n uses tag
 * 2n for SubType and 2n+1 for Drop, so SubType3 is tag 6 and Drop3 is tag 7. All values are
 * optional, start as empty strings and are skipped when empty.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Getyuansu")]
	public class Getyuansu : IExtensible
	{
		
		/// <summary>
		/// Unsigned varint; ID 0 equals the default and is left out, so a row with ID 0 carries no
		/// ID field at all.
		/// </summary>
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Neither field of a pair is tied to the other in code; one can be set while its partner
		/// stays empty.
		/// </summary>
		private string _SubType1 = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"SubType1", DataFormat = DataFormat.Default), DefaultValue("")]
		public string SubType1
		{
			get { return _SubType1; }
			set { _SubType1 = value; }
		}
		private string _Drop1 = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"Drop1", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Drop1
		{
			get { return _Drop1; }
			set { _Drop1 = value; }
		}
		private string _SubType2 = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"SubType2", DataFormat = DataFormat.Default), DefaultValue("")]
		public string SubType2
		{
			get { return _SubType2; }
			set { _SubType2 = value; }
		}
		private string _Drop2 = string.Empty;
		[ProtoMember(5, IsRequired = false, Name=@"Drop2", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Drop2
		{
			get { return _Drop2; }
			set { _Drop2 = value; }
		}
		private string _SubType3 = string.Empty;
		[ProtoMember(6, IsRequired = false, Name=@"SubType3", DataFormat = DataFormat.Default), DefaultValue("")]
		public string SubType3
		{
			get { return _SubType3; }
			set { _SubType3 = value; }
		}
		private string _Drop3 = string.Empty;
		[ProtoMember(7, IsRequired = false, Name=@"Drop3", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Drop3
		{
			get { return _Drop3; }
			set { _Drop3 = value; }
		}
		private string _SubType4 = string.Empty;
		[ProtoMember(8, IsRequired = false, Name=@"SubType4", DataFormat = DataFormat.Default), DefaultValue("")]
		public string SubType4
		{
			get { return _SubType4; }
			set { _SubType4 = value; }
		}
		private string _Drop4 = string.Empty;
		[ProtoMember(9, IsRequired = false, Name=@"Drop4", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Drop4
		{
			get { return _Drop4; }
			set { _Drop4 = value; }
		}
		private string _SubType5 = string.Empty;
		[ProtoMember(10, IsRequired = false, Name=@"SubType5", DataFormat = DataFormat.Default), DefaultValue("")]
		public string SubType5
		{
			get { return _SubType5; }
			set { _SubType5 = value; }
		}
		private string _Drop5 = string.Empty;
		[ProtoMember(11, IsRequired = false, Name=@"Drop5", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Drop5
		{
			get { return _Drop5; }
			set { _Drop5 = value; }
		}
		/// <summary>
		/// Stores any field seen while reading whose tag lies outside 1 to 11, so it is written
		/// back out on the next serialize.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
