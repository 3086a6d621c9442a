/*
 * Serializes a named list of Activity3 rows: tname as field 1, and field 2 repeated once per row,
 * each row nested as its own message.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.Collections.Generic;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Activity3Table")]
	public class Activity3Table : IExtensible
	{
		private string _tname = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"tname", DataFormat = DataFormat.Default), DefaultValue("")]
		public string tname
		{
			get { return _tname; }
			set { _tname = value; }
		}
		/// <summary>
		/// Read-only reference, so decoding fills this same list in stream order instead of
		/// replacing it.
		/// </summary>
		private readonly List<Activity3> _tlist = new List<Activity3>();
		[ProtoMember(2, Name=@"tlist", DataFormat = DataFormat.Default)]
		public List<Activity3> tlist
		{
			get { return _tlist; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
