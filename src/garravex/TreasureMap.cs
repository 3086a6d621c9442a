/*
 * Defines one row of thirteen protobuf-net fields on tags 1 to 13. They are the uints ID and
 * Reward, the strings Name and Rare, and nine ints: Level, Junxian, Trigger, two Ction and count
 * pairs, KeepTime and ExploreTime. Every field is optional with a DefaultValue, so zero and empty
 * values are not written. Reading a message that lacks a tag leaves that field at its default.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"TreasureMap")]
	public class TreasureMap : IExtensible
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
		private string _Rare = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"Rare", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Rare
		{
			get { return _Rare; }
			set { _Rare = value; }
		}
		private int _Level;
		[ProtoMember(4, IsRequired = false, Name=@"Level", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		private int _Junxian;
		[ProtoMember(5, IsRequired = false, Name=@"Junxian", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Junxian
		{
			get { return _Junxian; }
			set { _Junxian = value; }
		}
		private int _Trigger;
		[ProtoMember(6, IsRequired = false, Name=@"Trigger", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Trigger
		{
			get { return _Trigger; }
			set { _Trigger = value; }
		}
		/// <summary>
		/// By name, Ction1 goes with C1Num and Ction2 with C2Num, but the class keeps no link
		/// between them. Each one can be set, or left at 0, on its own.
		/// </summary>
		private int _Ction1;
		[ProtoMember(7, IsRequired = false, Name=@"Ction1", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Ction1
		{
			get { return _Ction1; }
			set { _Ction1 = value; }
		}
		private int _C1Num;
		[ProtoMember(8, IsRequired = false, Name=@"C1Num", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int C1Num
		{
			get { return _C1Num; }
			set { _C1Num = value; }
		}
		private int _Ction2;
		[ProtoMember(9, IsRequired = false, Name=@"Ction2", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Ction2
		{
			get { return _Ction2; }
			set { _Ction2 = value; }
		}
		private int _C2Num;
		[ProtoMember(10, IsRequired = false, Name=@"C2Num", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int C2Num
		{
			get { return _C2Num; }
			set { _C2Num = value; }
		}
		/// <summary>
		/// KeepTime and ExploreTime are plain signed ints, and no unit or range is fixed here. A
		/// value of 60 is written as 58 3C for tag 11.
		/// </summary>
		private int _KeepTime;
		[ProtoMember(11, IsRequired = false, Name=@"KeepTime", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int KeepTime
		{
			get { return _KeepTime; }
			set { _KeepTime = value; }
		}
		private int _ExploreTime;
		[ProtoMember(12, IsRequired = false, Name=@"ExploreTime", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int ExploreTime
		{
			get { return _ExploreTime; }
			set { _ExploreTime = value; }
		}
		/// <summary>
		/// Reward is unsigned on tag 13, so values up to 4294967295 fit. A value of 128 takes two
		/// varint bytes, 80 01, after the key 68.
		/// </summary>
		private uint _Reward;
		[ProtoMember(13, IsRequired = false, Name=@"Reward", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint Reward
		{
			get { return _Reward; }
			set { _Reward = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
