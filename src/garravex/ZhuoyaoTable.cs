/*
 * Holds Zhuoyao rows under a table name. A row carries no ID of its own, so rows are told apart
 * only by their position in tlist.
 */
using System;
namespace garravex
{
	
		[global::ProtoBuf.ProtoContract(Name=@"ZhuoyaoTable")]
	[global::System.Serializable]
	public class ZhuoyaoTable : global::ProtoBuf.IExtensible
	{
		
		private string _tname = string.Empty;
		private readonly global::System.Collections.Generic.List<Zhuoyao> _tlist = new global::System.Collections.Generic.List<Zhuoyao>();
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string tname
		{
			get { return _tname; }
			set { _tname = value; }
		}
		/// <summary>
		/// Because position is the only key, the list order from the stream must be kept; sorting
		/// or removing an entry shifts every later row.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"tlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Zhuoyao> tlist
		{
			get { return _tlist; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
