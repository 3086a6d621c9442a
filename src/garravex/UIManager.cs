/*
 * A protobuf-net message for one UIManager row: three integers and an icon name, numbered 1 to 4
 * on the wire. An extension store keeps unknown fields across a round trip.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"UIManager")]
	public class UIManager : IExtensible
	{
		
		/// <summary>
		/// TwosComplement writes ints as plain varints, so a negative value costs ten bytes, while
		/// a zero, the declared default, is not written at all.
		/// </summary>
		private int _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private string _IconName = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"IconName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string IconName
		{
			get { return _IconName; }
			set { _IconName = value; }
		}
		private int _NeedShowInMainCityUI;
		[ProtoMember(3, IsRequired = false, Name=@"NeedShowInMainCityUI", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int NeedShowInMainCityUI
		{
			get { return _NeedShowInMainCityUI; }
			set { _NeedShowInMainCityUI = value; }
		}
		private int _IconPosOrder;
		[ProtoMember(4, IsRequired = false, Name=@"IconPosOrder", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int IconPosOrder
		{
			get { return _IconPosOrder; }
			set { _IconPosOrder = value; }
		}
		/// <summary>
		/// Created on first need by Extensible.GetExtensionObject when createIfMissing is true, and
		/// null until then.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
