/*
 * One Yinju row holding an ID, a HeroID, a HeroName and a Dia string as optional members under
 * tags 1 to 4.
 */
using System;
namespace garravex
{
	
		[global::ProtoBuf.ProtoContract(Name=@"Yinju")]
	[global::System.Serializable]
	public class Yinju : global::ProtoBuf.IExtensible
	{
		
		private uint _ID;
		private uint _HeroID;
		private string _HeroName = string.Empty;
		private string _Dia = string.Empty;
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// HeroID and HeroName are stored independently, and nothing here checks that they agree.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"HeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint HeroID
		{
			get { return _HeroID; }
			set { _HeroID = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"HeroName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string HeroName
		{
			get { return _HeroName; }
			set { _HeroName = value; }
		}
		/// <summary>
		/// Dia is a length-prefixed UTF-8 string. The prefix counts bytes, not characters, so a
		/// three-byte character adds three to it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Dia", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string Dia
		{
			get { return _Dia; }
			set { _Dia = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
