/*
 * Maps one Activity1 row to a protobuf-net message with two unsigned varint fields, ID and Reward.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Activity1")]
	public class Activity1 : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private uint _Reward;
		/// <summary>
		/// Reward 300 goes out as tag 0x10 then varint bytes AC 02; a Reward of 0 matches
		/// DefaultValue and is not written.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"Reward", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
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
