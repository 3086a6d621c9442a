/*
 * One ZhouID row that maps a signed int ID to a Name string.
 */
using System;
namespace garravex
{
	
		[global::ProtoBuf.ProtoContract(Name=@"ZhouID")]
	[global::System.Serializable]
	public class ZhouID : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Unlike most row types here, ID is int rather than uint, so negative IDs are allowed and
		/// cost ten bytes each as varints.
		/// </summary>
		private int _ID;
		private string _Name = string.Empty;
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// An empty Name is not written and reads back as an empty string.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
