/*
 * Carries the Yinju table's name and rows. tname is written under tag 1 before the rows, though
 * protobuf-net accepts the fields in any order on read.
 */
using System;
namespace garravex
{
	
		[global::ProtoBuf.ProtoContract(Name=@"YinjuTable")]
	[global::System.Serializable]
	public class YinjuTable : global::ProtoBuf.IExtensible
	{
		
		private string _tname = string.Empty;
		private readonly global::System.Collections.Generic.List<Yinju> _tlist = new global::System.Collections.Generic.List<Yinju>();
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string tname
		{
			get { return _tname; }
			set { _tname = value; }
		}
		/// <summary>
		/// Each Yinju row is nested as a length-delimited sub-message under key byte 18.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"tlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Yinju> tlist
		{
			get { return _tlist; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
