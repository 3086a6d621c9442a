/*
 * Holds one sound row for protobuf-net on tags 1 to 7: three uints, the string effectPath, a float
 * hasTime, an int AudioVolume and a bool loop. SoundTable keeps the list of these rows.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Sound")]
	public class Sound : IExtensible
	{
		
		private uint _id;
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		private uint _type;
		[ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint type
		{
			get { return _type; }
			set { _type = value; }
		}
		private uint _change;
		[ProtoMember(3, IsRequired = false, Name=@"change", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint change
		{
			get { return _change; }
			set { _change = value; }
		}
		private string _effectPath = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"effectPath", DataFormat = DataFormat.Default), DefaultValue("")]
		public string effectPath
		{
			get { return _effectPath; }
			set { _effectPath = value; }
		}
		private float _hasTime;
		/// <summary>
		/// FixedSize writes the float as four little-endian bytes after the key 2D, so 1.5f is
		/// written as 2D 00 00 C0 3F. A value of 0f matches the default and is skipped.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"hasTime", DataFormat = DataFormat.FixedSize), DefaultValue(0f)]
		public float hasTime
		{
			get { return _hasTime; }
			set { _hasTime = value; }
		}
		private int _AudioVolume;
		/// <summary>
		/// AudioVolume has no range limit here, so any int value round-trips.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name=@"AudioVolume", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int AudioVolume
		{
			get { return _AudioVolume; }
			set { _AudioVolume = value; }
		}
		private bool _loop;
		/// <summary>
		/// A false loop is the default and is not written, while true goes out as 38 01.
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name=@"loop", DataFormat = DataFormat.Default), DefaultValue(false)]
		public bool loop
		{
			get { return _loop; }
			set { _loop = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
