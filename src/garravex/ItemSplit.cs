/*
 * Holds one ItemSplit row, a uint ID, an ItemSplitTo ID and a Num count, serialized by
 * protobuf-net and listed in ItemSplitTable.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"ItemSplit")]
	public class ItemSplit : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private uint _ItemSplitTo;
		[ProtoMember(2, IsRequired = false, Name=@"ItemSplitTo", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ItemSplitTo
		{
			get { return _ItemSplitTo; }
			set { _ItemSplitTo = value; }
		}
		/// <summary>
		/// Num is unsigned, so it can never be negative. A value of 0 equals the default, so it is
		/// omitted when written and reads back as 0.
		/// </summary>
		private uint _Num;
		[ProtoMember(3, IsRequired = false, Name=@"Num", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint Num
		{
			get { return _Num; }
			set { _Num = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
