/*
 * Carries one named variable for protobuf-net: an integer ID, a UniqueID string, the value in
 * three typed slots (int, string and float) and an Explain text. Nothing here ties the slots
 * together, so any or all of them may be set at once. Each slot left at its default is omitted on
 * write.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"GlobalVariables")]
	public class GlobalVariables : IExtensible
	{
		
		/// <summary>
		/// Unlike the other row IDs in these classes, this ID is a signed int, so a negative value
		/// such as -1 is valid and encodes as ten varint bytes.
		/// </summary>
		private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private string _UniqueID = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"UniqueID", DataFormat = DataFormat.Default), DefaultValue("")]
		public string UniqueID
		{
			get { return _UniqueID; }
			set { _UniqueID = value; }
		}
		private int _VariableInt;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"VariableInt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int VariableInt
		{
			get { return _VariableInt; }
			set { _VariableInt = value; }
		}
		private string _VariableString = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"VariableString", DataFormat = DataFormat.Default), DefaultValue("")]
		public string VariableString
		{
			get { return _VariableString; }
			set { _VariableString = value; }
		}
		private float _VariableFloat;
		/// <summary>
		/// FixedSize sends the float as four raw bytes whatever its value; 0f matches the default
		/// and is skipped entirely.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"VariableFloat", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float VariableFloat
		{
			get { return _VariableFloat; }
			set { _VariableFloat = value; }
		}
		private string _Explain = string.Empty;
		[ProtoMember(6, IsRequired = false, Name=@"Explain", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Explain
		{
			get { return _Explain; }
			set { _Explain = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
