/*
 * Wraps a name string and an ordered list of PagodaEnemy rows so that a whole table can be
 * serialized as one protobuf-net message.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.Collections.Generic;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"PagodaEnemyTable")]
	public class PagodaEnemyTable : IExtensible
	{
		private string _tname = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"tname", DataFormat = DataFormat.Default), DefaultValue("")]
		public string tname
		{
			get { return _tname; }
			set { _tname = value; }
		}
		/// <summary>
		/// The list has no setter, so protobuf-net fills this same instance on read. It appends
		/// each tag 2 entry in wire order and does not check that IDs are unique.
		/// </summary>
		private readonly List<PagodaEnemy> _tlist = new List<PagodaEnemy>();
		[ProtoMember(2, Name=@"tlist", DataFormat = DataFormat.Default)]
		public List<PagodaEnemy> tlist
		{
			get { return _tlist; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
