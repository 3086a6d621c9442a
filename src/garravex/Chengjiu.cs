/*
 * Maps one Chengjiu row to a protobuf-net message of seven fields: unsigned ID, string Name,
 * signed Type, Num and Army, unsigned AttrID and signed AttrValue, in field order 1 to 7.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Chengjiu")]
	public class Chengjiu : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private string _Name = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private int _Type;
		/// <summary>
		/// Signed fields here use plain varint, not zigzag: Type 2 writes tag 0x18 then 02, while a
		/// negative value takes ten bytes.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"Type", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		private int _Num;
		[ProtoMember(4, IsRequired = false, Name=@"Num", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Num
		{
			get { return _Num; }
			set { _Num = value; }
		}
		private int _Army;
		[ProtoMember(5, IsRequired = false, Name=@"Army", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Army
		{
			get { return _Army; }
			set { _Army = value; }
		}
		private uint _AttrID;
		/// <summary>
		/// AttrID 7 writes tag 0x30 then 07; an AttrID of 0 equals DefaultValue and is not written.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name=@"AttrID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint AttrID
		{
			get { return _AttrID; }
			set { _AttrID = value; }
		}
		private int _AttrValue;
		/// <summary>
		/// AttrValue uses tag 0x38; like the other members, reading a message that lacks it leaves
		/// the field at 0.
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name=@"AttrValue", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int AttrValue
		{
			get { return _AttrValue; }
			set { _AttrValue = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
