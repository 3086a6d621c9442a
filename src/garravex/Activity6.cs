/*
 * Maps one Activity6 row to a protobuf-net message: unsigned ID, signed Recharge and unsigned
 * Reward as varint fields 1, 2 and 3.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Activity6")]
	public class Activity6 : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private int _Recharge;
		/// <summary>
		/// Recharge 100 writes tag 0x10 then 64; a negative Recharge, not zigzag-encoded, takes ten
		/// bytes, and 0 is omitted as the DefaultValue.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"Recharge", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Recharge
		{
			get { return _Recharge; }
			set { _Recharge = value; }
		}
		private uint _Reward;
		[ProtoMember(3, IsRequired = false, Name=@"Reward", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint Reward
		{
			get { return _Reward; }
			set { _Reward = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
