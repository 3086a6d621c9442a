/*
 * A protobuf-net message for one UpStar row: two integer values keyed by an ID, a NeedID string
 * and a float Success, as fields 1 to 5.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"UpStar")]
	public class UpStar : IExtensible
	{
		
		private int _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private int _Value1;
		[ProtoMember(2, IsRequired = false, Name=@"Value1", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Value1
		{
			get { return _Value1; }
			set { _Value1 = value; }
		}
		private int _Value2;
		[ProtoMember(3, IsRequired = false, Name=@"Value2", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Value2
		{
			get { return _Value2; }
			set { _Value2 = value; }
		}
		private string _NeedID = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"NeedID", DataFormat = DataFormat.Default), DefaultValue("")]
		public string NeedID
		{
			get { return _NeedID; }
			set { _NeedID = value; }
		}
		/// <summary>
		/// FixedSize writes the float as four bytes whatever its value, so 0.5 takes the same four
		/// bytes as 100, while 0, the default, is omitted.
		/// </summary>
		private float _Success;
		[ProtoMember(5, IsRequired = false, Name=@"Success", DataFormat = DataFormat.FixedSize), DefaultValue(0f)]
		public float Success
		{
			get { return _Success; }
			set { _Success = value; }
		}
		/// <summary>
		/// Holds fields outside this contract so they are written back out unchanged.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
