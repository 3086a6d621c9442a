/*
 * One YinDao row as a protobuf-net message of twelve members mixing ints, floats, strings and a
 * bool. Integers are varints, the floats are fixed four-byte values, and strings are
 * length-prefixed UTF-8. Every member is optional: a value equal to its default (0, 0f, "" or
 * false) is left out on write and returns as that default on read, so a zero position and a
 * missing one cannot be told apart.
 */
using System;
namespace garravex
{
	
		[global::ProtoBuf.ProtoContract(Name=@"YinDao")]
	[global::System.Serializable]
	public class YinDao : global::ProtoBuf.IExtensible
	{
		
		private int _ID;
		private int _Type;
		private float _PostionX;
		private float _PostionY;
		private int _DesID;
		private int _WndID;
		private string _Icon = string.Empty;
		private float _IconSize;
		private string _IconText = string.Empty;
		private bool _IsMsg;
		private int _SendMsg;
		private int _ReviceMsgWndID;
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		/// <summary>
		/// FixedSize writes the float as fixed32, wire type 5, so PostionX under tag 3 always takes
		/// key byte 29 plus four bytes, whatever its magnitude.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"PostionX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float PostionX
		{
			get { return _PostionX; }
			set { _PostionX = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"PostionY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float PostionY
		{
			get { return _PostionY; }
			set { _PostionY = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"DesID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int DesID
		{
			get { return _DesID; }
			set { _DesID = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"WndID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int WndID
		{
			get { return _WndID; }
			set { _WndID = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}
		/// <summary>
		/// IconSize uses the same four-byte encoding; 0f is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"IconSize", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float IconSize
		{
			get { return _IconSize; }
			set { _IconSize = value; }
		}
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"IconText", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string IconText
		{
			get { return _IconText; }
			set { _IconText = value; }
		}
		/// <summary>
		/// A bool is a varint 0 or 1. Since false is the default, only true reaches the wire, as
		/// key byte 80 then 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"IsMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool IsMsg
		{
			get { return _IsMsg; }
			set { _IsMsg = value; }
		}
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"SendMsg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int SendMsg
		{
			get { return _SendMsg; }
			set { _SendMsg = value; }
		}
		/// <summary>
		/// Tag 12 is the highest number declared; any higher number in incoming data goes to the
		/// extension store instead of a property.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ReviceMsgWndID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int ReviceMsgWndID
		{
			get { return _ReviceMsgWndID; }
			set { _ReviceMsgWndID = value; }
		}
		/// <summary>
		/// protobuf-net asks for the store with createIfMissing true when it meets an undeclared
		/// tag on read, and writes the stored fields back out on serialize.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
