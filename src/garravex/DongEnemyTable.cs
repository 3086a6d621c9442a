/*
 * Wraps a named list of DongEnemy rows in one protobuf-net message, tname in field 1 and each row
 * as a nested message in repeated field 2.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.Collections.Generic;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"DongEnemyTable")]
	public class DongEnemyTable : IExtensible
	{
		private string _tname = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"tname", DataFormat = DataFormat.Default), DefaultValue("")]
		public string tname
		{
			get { return _tname; }
			set { _tname = value; }
		}
		/// <summary>
		/// Deserializing appends into this read-only list in stream order and keeps repeated rows.
		/// </summary>
		private readonly List<DongEnemy> _tlist = new List<DongEnemy>();
		[ProtoMember(2, Name=@"tlist", DataFormat = DataFormat.Default)]
		public List<DongEnemy> tlist
		{
			get { return _tlist; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
