/*
 * Carries one protobuf-net row on tags 1 to 4: a uint ID, the int bounds PriceMin and PriceMax,
 * and the string Gailv. PreciousShopTable gathers these rows.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"PreciousShop")]
	public class PreciousShop : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// PriceMin and PriceMax are plain ints, and no check ties one to the other, so any pair
		/// round-trips exactly as set. Zero is the default for both and is not written.
		/// </summary>
		private int _PriceMin;
		[ProtoMember(2, IsRequired = false, Name=@"PriceMin", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int PriceMin
		{
			get { return _PriceMin; }
			set { _PriceMin = value; }
		}
		private int _PriceMax;
		[ProtoMember(3, IsRequired = false, Name=@"PriceMax", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int PriceMax
		{
			get { return _PriceMax; }
			set { _PriceMax = value; }
		}
		private string _Gailv = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"Gailv", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Gailv
		{
			get { return _Gailv; }
			set { _Gailv = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
