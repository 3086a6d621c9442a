/*
 * Holds one Mines row for protobuf-net, gathered by MinesTable: a uint ID, a Name, and uint Tape,
 * ItemID, Num, NumMax and Time values. Every numeric member is unsigned, and every property stores
 * its value unchecked.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Mines")]
	public class Mines : IExtensible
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
		private uint _Tape;
		[ProtoMember(3, IsRequired = false, Name=@"Tape", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint Tape
		{
			get { return _Tape; }
			set { _Tape = value; }
		}
		private uint _ItemID;
		[ProtoMember(4, IsRequired = false, Name=@"ItemID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ItemID
		{
			get { return _ItemID; }
			set { _ItemID = value; }
		}
		/// <summary>
		/// Num and NumMax are independent here, and the setters accept a Num above NumMax. Any
		/// ordering between them is up to the code that uses them.
		/// </summary>
		private uint _Num;
		[ProtoMember(5, IsRequired = false, Name=@"Num", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint Num
		{
			get { return _Num; }
			set { _Num = value; }
		}
		private uint _NumMax;
		[ProtoMember(6, IsRequired = false, Name=@"NumMax", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint NumMax
		{
			get { return _NumMax; }
			set { _NumMax = value; }
		}
		/// <summary>
		/// Time is a bare uint with no unit in this class. As a varint, 100 takes one byte and 1000
		/// takes two.
		/// </summary>
		private uint _Time;
		[ProtoMember(7, IsRequired = false, Name=@"Time", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint Time
		{
			get { return _Time; }
			set { _Time = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
