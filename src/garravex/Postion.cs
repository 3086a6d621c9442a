/*
 * Describes one protobuf-net row of four values on tags 1 to 4: two uints, a signed AttrDev and
 * the string HitRateShow. PostionTable lists these rows.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Postion")]
	public class Postion : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private uint _AttrID;
		[ProtoMember(2, IsRequired = false, Name=@"AttrID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint AttrID
		{
			get { return _AttrID; }
			set { _AttrID = value; }
		}
		private int _AttrDev;
		/// <summary>
		/// AttrDev is a signed int in TwosComplement varint form, so a value such as -1 takes ten
		/// bytes on the wire. A value of 0 is left out because it is the default.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"AttrDev", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int AttrDev
		{
			get { return _AttrDev; }
			set { _AttrDev = value; }
		}
		/// <summary>
		/// HitRateShow is stored only as text, and nothing in this class parses it.
		/// </summary>
		private string _HitRateShow = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"HitRateShow", DataFormat = DataFormat.Default), DefaultValue("")]
		public string HitRateShow
		{
			get { return _HitRateShow; }
			set { _HitRateShow = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
