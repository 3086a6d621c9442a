/*
 * Keeps the ZhouID rows with their table name. protobuf-net runs the parameterless constructor and
 * field initializers, so a freshly read table always has a list, empty if no rows arrived.
 */
using System;
namespace garravex
{
	
		[global::ProtoBuf.ProtoContract(Name=@"ZhouIDTable")]
	[global::System.Serializable]
	public class ZhouIDTable : global::ProtoBuf.IExtensible
	{
		
		private string _tname = string.Empty;
		private readonly global::System.Collections.Generic.List<ZhouID> _tlist = new global::System.Collections.Generic.List<ZhouID>();
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string tname
		{
			get { return _tname; }
			set { _tname = value; }
		}
		/// <summary>
		/// Rows are appended in stream order, with no index by ID.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"tlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ZhouID> tlist
		{
			get { return _tlist; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
