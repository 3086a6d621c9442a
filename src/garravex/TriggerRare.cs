/*
 * Describes one row of seven protobuf-net fields on tags 1 to 7: an int ID, an int Num, and five
 * strings, which are Name and Quality through Quality4.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"TriggerRare")]
	public class TriggerRare : IExtensible
	{
		
		/// <summary>
		/// Unlike the uint IDs elsewhere in this document, this ID is signed. A value of -1 is
		/// accepted but takes ten bytes on the wire, and an ID of 0 is not written.
		/// </summary>
		private int _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int ID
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
		private int _Num;
		[ProtoMember(3, IsRequired = false, Name=@"Num", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Num
		{
			get { return _Num; }
			set { _Num = value; }
		}
		/// <summary>
		/// The four Quality strings are independent fields. An empty one is skipped on save and
		/// reads back as empty.
		/// </summary>
		private string _Quality = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"Quality", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Quality
		{
			get { return _Quality; }
			set { _Quality = value; }
		}
		private string _Quality2 = string.Empty;
		[ProtoMember(5, IsRequired = false, Name=@"Quality2", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Quality2
		{
			get { return _Quality2; }
			set { _Quality2 = value; }
		}
		private string _Quality3 = string.Empty;
		[ProtoMember(6, IsRequired = false, Name=@"Quality3", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Quality3
		{
			get { return _Quality3; }
			set { _Quality3 = value; }
		}
		private string _Quality4 = string.Empty;
		[ProtoMember(7, IsRequired = false, Name=@"Quality4", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Quality4
		{
			get { return _Quality4; }
			set { _Quality4 = value; }
		}
		/// <summary>
		/// This store is created only when protobuf-net or a caller asks for it with
		/// createIfMissing set to true. Until then it stays null and adds nothing to the message.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
