/*
 * Holds the YaoLevel table: a name under tag 1 and its rows under tag 2, with each row written as
 * its own length-delimited YaoLevel message in list order.
 */
using System;
namespace garravex
{
	
		[global::ProtoBuf.ProtoContract(Name=@"YaoLevelTable")]
	[global::System.Serializable]
	public class YaoLevelTable : global::ProtoBuf.IExtensible
	{
		
		private string _tname = string.Empty;
		private readonly global::System.Collections.Generic.List<YaoLevel> _tlist = new global::System.Collections.Generic.List<YaoLevel>();
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string tname
		{
			get { return _tname; }
			set { _tname = value; }
		}
		/// <summary>
		/// tlist has no setter, so protobuf-net fills the list built at construction by calling
		/// Add; reading into an instance that already has rows appends to them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"tlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<YaoLevel> tlist
		{
			get { return _tlist; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
