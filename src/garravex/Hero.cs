/*
 * Defines one hero row as a protobuf-net message with twenty-three optional members on tags 1 to
 * 23. Fourteen are unsigned varints and five (the four BaseValue fields and Rare) are signed
 * varints. Name, ShowTypeName, Card and CleanDebuff are strings that start empty. Every member has
 * a default of zero or empty, so such values are not written and absent fields read back as them.
 * Numbers such as Skill, Zhenxing and Piece are stored raw, with no lookup or range check in this
 * class.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Hero")]
	public class Hero : IExtensible
	{
		
		/// <summary>
		/// ID 0 is the default, so a hero with ID 0 serializes with no ID field and reads back as 0
		/// either way.
		/// </summary>
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Type, SubType, MapType and ShowType are independent unsigned values; the class enforces
		/// no relation between them, and each reads as 0 when absent.
		/// </summary>
		private uint _Type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		private uint _SubType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"SubType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint SubType
		{
			get { return _SubType; }
			set { _SubType = value; }
		}
		private uint _MapType;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"MapType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint MapType
		{
			get { return _MapType; }
			set { _MapType = value; }
		}
		private uint _ShowType;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ShowType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint ShowType
		{
			get { return _ShowType; }
			set { _ShowType = value; }
		}
		/// <summary>
		/// ShowTypeName is kept as separate text alongside ShowType; setting one does not update
		/// the other.
		/// </summary>
		private string _ShowTypeName = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ShowTypeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string ShowTypeName
		{
			get { return _ShowTypeName; }
			set { _ShowTypeName = value; }
		}
		private string _Name = string.Empty;
		[ProtoMember(7, IsRequired = false, Name=@"Name", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		/// <summary>
		/// BaseID and BaseValue come in four pairs on tags 2n+6 and 2n+7, so BaseID1 is tag 8 and
		/// BaseValue4 is tag 15. The ID half is unsigned and the value half signed, so a BaseValue
		/// of -5 costs ten bytes while 5 costs one.
		/// </summary>
		private uint _BaseID1;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"BaseID1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BaseID1
		{
			get { return _BaseID1; }
			set { _BaseID1 = value; }
		}
		private int _BaseValue1;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"BaseValue1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BaseValue1
		{
			get { return _BaseValue1; }
			set { _BaseValue1 = value; }
		}
		private uint _BaseID2;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"BaseID2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BaseID2
		{
			get { return _BaseID2; }
			set { _BaseID2 = value; }
		}
		private int _BaseValue2;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"BaseValue2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BaseValue2
		{
			get { return _BaseValue2; }
			set { _BaseValue2 = value; }
		}
		private uint _BaseID3;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"BaseID3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BaseID3
		{
			get { return _BaseID3; }
			set { _BaseID3 = value; }
		}
		private int _BaseValue3;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"BaseValue3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BaseValue3
		{
			get { return _BaseValue3; }
			set { _BaseValue3 = value; }
		}
		private uint _BaseID4;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"BaseID4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BaseID4
		{
			get { return _BaseID4; }
			set { _BaseID4 = value; }
		}
		private int _BaseValue4;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"BaseValue4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BaseValue4
		{
			get { return _BaseValue4; }
			set { _BaseValue4 = value; }
		}
		/// <summary>
		/// From tag 16 onward each field key needs two bytes: profes1 as a varint has key 16
		/// &lt;&lt; 3 | 0 = 128, which no longer fits in seven bits.
		/// </summary>
		private uint _profes1;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"profes1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint profes1
		{
			get { return _profes1; }
			set { _profes1 = value; }
		}
		private uint _profes2;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"profes2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint profes2
		{
			get { return _profes2; }
			set { _profes2 = value; }
		}
		private uint _Skill;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"Skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Skill
		{
			get { return _Skill; }
			set { _Skill = value; }
		}
		private uint _Zhenxing;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"Zhenxing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Zhenxing
		{
			get { return _Zhenxing; }
			set { _Zhenxing = value; }
		}
		/// <summary>
		/// Card is text at tag 20; its key is 20 &lt;&lt; 3 | 2 = 162, also two bytes, followed by
		/// a length prefix and the UTF-8 bytes.
		/// </summary>
		private string _Card = string.Empty;
		[ProtoMember(20, IsRequired = false, Name=@"Card", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Card
		{
			get { return _Card; }
			set { _Card = value; }
		}
		/// <summary>
		/// Unsigned varint: values up to 127 take one byte, so Piece = 300 takes two (0xAC 0x02).
		/// </summary>
		private uint _Piece;
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"Piece", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Piece
		{
			get { return _Piece; }
			set { _Piece = value; }
		}
		/// <summary>
		/// Rare is signed here, as in Formation, so negative values are accepted and cost ten bytes
		/// on the wire.
		/// </summary>
		private int _Rare;
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"Rare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Rare
		{
			get { return _Rare; }
			set { _Rare = value; }
		}
		/// <summary>
		/// Last declared member, at tag 23; CleanDebuff is free text with no format enforced by
		/// this class.
		/// </summary>
		private string _CleanDebuff = string.Empty;
		[ProtoMember(23, IsRequired = false, Name=@"CleanDebuff", DataFormat = DataFormat.Default), DefaultValue("")]
		public string CleanDebuff
		{
			get { return _CleanDebuff; }
			set { _CleanDebuff = value; }
		}
		/// <summary>
		/// Captures fields with tags this class does not declare, so reading and writing a Hero
		/// keeps them; allocated only when createIfMissing asks for it.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
