/*
 * Holds one Inlay record, a uint ID and four signed int stats Hp, Atk, Mp and Sp, as a
 * protobuf-net message collected by InlayTable. Values pass through unchecked.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Inlay")]
	public class Inlay : IExtensible
	{
		
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private int _Hp;
		/// <summary>
		/// Signed, so a stat may be negative. As a TwosComplement varint, Hp 3 takes one byte while
		/// Hp -3 takes ten, and 0 is not written at all.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"Hp", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Hp
		{
			get { return _Hp; }
			set { _Hp = value; }
		}
		private int _Atk;
		[ProtoMember(3, IsRequired = false, Name=@"Atk", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Atk
		{
			get { return _Atk; }
			set { _Atk = value; }
		}
		private int _Mp;
		[ProtoMember(4, IsRequired = false, Name=@"Mp", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Mp
		{
			get { return _Mp; }
			set { _Mp = value; }
		}
		private int _Sp;
		[ProtoMember(5, IsRequired = false, Name=@"Sp", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Sp
		{
			get { return _Sp; }
			set { _Sp = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
