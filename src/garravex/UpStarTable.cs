/*
 * A protobuf-net message naming a table (field 1) and listing its UpStar rows (field 2), with
 * unknown fields kept aside.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.Collections.Generic;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"UpStarTable")]
	public class UpStarTable : IExtensible
	{
		private string _tname = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"tname", DataFormat = DataFormat.Default), DefaultValue("")]
		public string tname
		{
			get { return _tname; }
			set { _tname = value; }
		}
		/// <summary>
		/// Without a setter, deserializing into an existing instance appends to the rows already
		/// here.
		/// </summary>
		private readonly List<UpStar> _tlist = new List<UpStar>();
		[ProtoMember(2, Name=@"tlist", DataFormat = DataFormat.Default)]
		public List<UpStar> tlist
		{
			get { return _tlist; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
