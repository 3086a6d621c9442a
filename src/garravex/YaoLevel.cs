/*
 * One YaoLevel row holding an ID and a NeedExp amount, both varints, so a row with ID 5 and
 * NeedExp 0 writes only the bytes 08 05.
 */
using System;
namespace garravex
{
	
		[global::ProtoBuf.ProtoContract(Name=@"YaoLevel")]
	[global::System.Serializable]
	public class YaoLevel : global::ProtoBuf.IExtensible
	{
		
		private uint _ID;
		private int _NeedExp;
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// NeedExp is signed; a negative value is accepted and becomes a ten-byte varint under
		/// TwosComplement.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"NeedExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int NeedExp
		{
			get { return _NeedExp; }
			set { _NeedExp = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
