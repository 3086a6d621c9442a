/*
 * Defines a protobuf-net message with an unsigned ID at tag 1 and three signed integers at tags 2
 * to 4, along with a hook that keeps fields the class does not declare. Every member is optional
 * with a default of zero. A zero value is therefore left off the wire, and a missing field reads
 * back as zero.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Exp")]
	public class Exp : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Signed varint: -1 is sent as ten bytes, while a small positive value such as 100 takes
		/// one.
		/// </summary>
		private int _YaoExp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"YaoExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int YaoExp
		{
			get { return _YaoExp; }
			set { _YaoExp = value; }
		}
		private int _EquipExp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"EquipExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int EquipExp
		{
			get { return _EquipExp; }
			set { _EquipExp = value; }
		}
		private int _ItemExp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ItemExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ItemExp
		{
			get { return _ItemExp; }
			set { _ItemExp = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
