/*
 * A protobuf-net message for one UpdateMap row: an unsigned ID and an integer Code as fields 1 and
 * 2, each omitted when zero.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"UpdateMap")]
	public class UpdateMap : IExtensible
	{
		
		/// <summary>
		/// For a uint, TwosComplement is a plain varint, so an ID under 128 takes one byte.
		/// </summary>
		private uint _ID;
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private int _Code;
		[ProtoMember(2, IsRequired = false, Name=@"Code", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
