/*
 * Maps one Demo_hero row to a protobuf-net message with a single unsigned varint ID in field 1.
 */
namespace garravex
{
	using System;
	using ProtoBuf;
	using System.ComponentModel;
	
	[Serializable, ProtoContract(Name=@"Demo_hero")]
	public class Demo_hero : IExtensible
	{
		
		private uint _ID;
		/// <summary>
		/// ID 5 writes bytes 08 05; ID 0 is not written.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
