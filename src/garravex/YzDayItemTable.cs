/*
 * Names a table and owns its YzDayItem rows. The list is created once per instance and never
 * replaced, so a reference taken to tlist stays valid as rows are read in.
 */
using System;
namespace garravex
{
	
		[global::ProtoBuf.ProtoContract(Name=@"YzDayItemTable")]
	[global::System.Serializable]
	public class YzDayItemTable : global::ProtoBuf.IExtensible
	{
		
		private string _tname = string.Empty;
		private readonly global::System.Collections.Generic.List<YzDayItem> _tlist = new global::System.Collections.Generic.List<YzDayItem>();
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string tname
		{
			get { return _tname; }
			set { _tname = value; }
		}
		/// <summary>
		/// With no setter, protobuf-net relies on the getter returning a non-null list so it can
		/// add each decoded row.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"tlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<YzDayItem> tlist
		{
			get { return _tlist; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
