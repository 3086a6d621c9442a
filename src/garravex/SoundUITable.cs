/*
 * Carries the table name and every SoundUI row as a single protobuf-net message, with the name on
 * tag 1 and the rows repeated on tag 2.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.Collections.Generic;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"SoundUITable")]
	public class SoundUITable : IExtensible
	{
		private string _tname = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"tname", DataFormat = DataFormat.Default), DefaultValue("")]
		public string tname
		{
			get { return _tname; }
			set { _tname = value; }
		}
		/// <summary>
		/// No check stops two rows from sharing a UiName, and all rows are kept in wire order.
		/// </summary>
		private readonly List<SoundUI> _tlist = new List<SoundUI>();
		[ProtoMember(2, Name=@"tlist", DataFormat = DataFormat.Default)]
		public List<SoundUI> tlist
		{
			get { return _tlist; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
