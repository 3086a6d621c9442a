/*
 * Describes one Yao row as a protobuf-net message with twelve scalar members, each backed by a
 * private field and tagged with a fixed number from 1 to 12, plus a store for unknown fields. On a
 * read, protobuf-net matches each incoming tag to a setter. On a write, it reads the getters in
 * tag order and skips any value equal to its declared default. The four BaseIDn/BaseValuen pairs
 * are separate members, and nothing here ties an ID to its value beyond the shared suffix.
 */
using System;
namespace garravex
{
	
		/// <summary>
		/// The wire format uses only the member numbers, so renaming a property leaves stored bytes
		/// readable, but renumbering one does not.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"Yao")]
	[global::System.Serializable]
	public class Yao : global::ProtoBuf.IExtensible
	{
		
		private uint _ID;
		private string _SubTypeName = string.Empty;
		private string _Name = string.Empty;
		private int _Rare;
		private uint _BaseID1;
		private int _BaseValue1;
		private uint _BaseID2;
		private int _BaseValue2;
		private uint _BaseID3;
		private int _BaseValue3;
		private uint _BaseID4;
		private int _BaseValue4;
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// With IsRequired false and a default of 0, an ID of 0 is not written and reads back as 0.
		/// ID 300 is written as key byte 8 followed by the varint 0xAC 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Strings start as string.Empty to match the default of "", so an empty name is omitted on
		/// write and reads back as empty, not null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SubTypeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string SubTypeName
		{
			get { return _SubTypeName; }
			set { _SubTypeName = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		/// <summary>
		/// Rare is signed under TwosComplement, so a negative value costs ten varint bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Rare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int Rare
		{
			get { return _Rare; }
			set { _Rare = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"BaseID1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint BaseID1
		{
			get { return _BaseID1; }
			set { _BaseID1 = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"BaseValue1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int BaseValue1
		{
			get { return _BaseValue1; }
			set { _BaseValue1 = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"BaseID2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint BaseID2
		{
			get { return _BaseID2; }
			set { _BaseID2 = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"BaseValue2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int BaseValue2
		{
			get { return _BaseValue2; }
			set { _BaseValue2 = value; }
		}
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"BaseID3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint BaseID3
		{
			get { return _BaseID3; }
			set { _BaseID3 = value; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"BaseValue3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int BaseValue3
		{
			get { return _BaseValue3; }
			set { _BaseValue3 = value; }
		}
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"BaseID4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint BaseID4
		{
			get { return _BaseID4; }
			set { _BaseID4 = value; }
		}
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"BaseValue4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int BaseValue4
		{
			get { return _BaseValue4; }
			set { _BaseValue4 = value; }
		}
		/// <summary>
		/// Keeps fields whose numbers the contract lacks, so they survive a read followed by a
		/// write; the store is created only when createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
