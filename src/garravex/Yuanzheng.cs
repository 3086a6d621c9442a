/*
 * One Yuanzheng row holding an ID, a MapName, an EnemyLevel and five enemy strings in fixed slots
 * Enemy1 to Enemy5, tagged 4 to 8. The enemy entries are plain strings, so any format inside them
 * is handled by the code that reads them. An unused slot holds an empty string and adds no bytes,
 * so a row with two enemies writes only tags 4 and 5 among the slots.
 */
using System;
namespace garravex
{
	
		[global::ProtoBuf.ProtoContract(Name=@"Yuanzheng")]
	[global::System.Serializable]
	public class Yuanzheng : global::ProtoBuf.IExtensible
	{
		
		private uint _ID;
		private string _MapName = string.Empty;
		private int _EnemyLevel;
		private string _Enemy1 = string.Empty;
		private string _Enemy2 = string.Empty;
		private string _Enemy3 = string.Empty;
		private string _Enemy4 = string.Empty;
		private string _Enemy5 = string.Empty;
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"MapName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string MapName
		{
			get { return _MapName; }
			set { _MapName = value; }
		}
		/// <summary>
		/// EnemyLevel is a signed varint; 0 is both its default and what a missing field reads as.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"EnemyLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int EnemyLevel
		{
			get { return _EnemyLevel; }
			set { _EnemyLevel = value; }
		}
		/// <summary>
		/// The slots are separate members rather than a repeated field. A sixth enemy would need a
		/// new member with an unused tag, such as 9, to keep existing data readable.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Enemy1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string Enemy1
		{
			get { return _Enemy1; }
			set { _Enemy1 = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Enemy2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string Enemy2
		{
			get { return _Enemy2; }
			set { _Enemy2 = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Enemy3", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string Enemy3
		{
			get { return _Enemy3; }
			set { _Enemy3 = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Enemy4", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string Enemy4
		{
			get { return _Enemy4; }
			set { _Enemy4 = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Enemy5", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string Enemy5
		{
			get { return _Enemy5; }
			set { _Enemy5 = value; }
		}
		/// <summary>
		/// Tags this class does not declare are kept in the extension store and written back out,
		/// instead of being dropped on a read-then-write.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
