/*
 * One YzDayItem row, keyed by ID, carrying DayItem and FloorItem as opaque strings under tags 2
 * and 3.
 */
using System;
namespace garravex
{
	
		[global::ProtoBuf.ProtoContract(Name=@"YzDayItem")]
	[global::System.Serializable]
	public class YzDayItem : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// ID is unsigned, so it cannot hold a negative value; ID 1 encodes as the bytes 08 01.
		/// </summary>
		private uint _ID;
		private string _DayItem = string.Empty;
		private string _FloorItem = string.Empty;
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// The strings are kept exactly as read, and any structure inside them is parsed by the
		/// caller. An empty value may mean absent or blank; the wire cannot tell these apart.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DayItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string DayItem
		{
			get { return _DayItem; }
			set { _DayItem = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"FloorItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string FloorItem
		{
			get { return _FloorItem; }
			set { _FloorItem = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
