/*
 * Holds a table name and an ordered list of Bar rows for protobuf-net, using the same layout as
 * the other tables: the name under tag 1 and the rows under tag 2.
 */
using System;
namespace garravex
{
	
		[global::ProtoBuf.ProtoContract(Name=@"BarTable")]
	[global::System.Serializable]
	public class BarTable : global::ProtoBuf.IExtensible
	{
		
		private string _tname = string.Empty;
		private readonly global::System.Collections.Generic.List<Bar> _tlist = new global::System.Collections.Generic.List<Bar>();
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string tname
		{
			get { return _tname; }
			set { _tname = value; }
		}
		/// <summary>
		/// The list is readonly and filled by Add during a read; Bar must itself be a protobuf-net
		/// contract for this member to serialize.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"tlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Bar> tlist
		{
			get { return _tlist; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
