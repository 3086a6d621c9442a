/*
 * Bundles Mapping rows with a tname into one protobuf-net message.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.Collections.Generic;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"MappingTable")]
	public class MappingTable : IExtensible
	{
		private string _tname = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"tname", DataFormat = DataFormat.Default), DefaultValue("")]
		public string tname
		{
			get { return _tname; }
			set { _tname = value; }
		}
		/// <summary>
		/// No DefaultValue applies to a list. An empty list writes nothing, and each row adds one
		/// tag 2 entry, read back in the same order.
		/// </summary>
		private readonly List<Mapping> _tlist = new List<Mapping>();
		[ProtoMember(2, Name=@"tlist", DataFormat = DataFormat.Default)]
		public List<Mapping> tlist
		{
			get { return _tlist; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
