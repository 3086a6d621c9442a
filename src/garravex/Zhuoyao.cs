/*
 * One Zhuoyao row holding two signed int settings, Hp and CatchSuc, under tags 1 and 2.
 */
using System;
namespace garravex
{
	
		[global::ProtoBuf.ProtoContract(Name=@"Zhuoyao")]
	[global::System.Serializable]
	public class Zhuoyao : global::ProtoBuf.IExtensible
	{
		
		private int _Hp;
		private int _CatchSuc;
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int Hp
		{
			get { return _Hp; }
			set { _Hp = value; }
		}
		/// <summary>
		/// Nothing here bounds CatchSuc. A row with Hp 100 and CatchSuc 0 writes only the Hp field,
		/// as the bytes 08 64.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"CatchSuc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int CatchSuc
		{
			get { return _CatchSuc; }
			set { _CatchSuc = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
