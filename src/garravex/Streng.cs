/*
 * Stores one row of a uint ID and an int NeedNum as a small protobuf-net message, which
 * StrengTable lists.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Streng")]
	public class Streng : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private int _NeedNum;
		/// <summary>
		/// NeedNum is signed, so negative values are kept but take ten bytes each. A value of 0 is
		/// not written.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"NeedNum", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int NeedNum
		{
			get { return _NeedNum; }
			set { _NeedNum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
