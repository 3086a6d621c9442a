/*
 * Defines protobuf-net enums for leaderboard kinds, rule limitations, sex, skill slots, skill
 * targets, trigger kinds and skill types. Each ProtoEnum attribute fixes the name and number of a
 * member, and the number is what is serialized, so changing a Value changes the data written and
 * read.
 */
using ProtoBuf;

namespace commdef
{
	/// <summary>
	/// none_board (0) is the default value of the type.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"LeaderboardType")]
	public enum LeaderboardType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"none_board", Value=0)]
		none_board = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"battle_power", Value=1)]
		battle_power = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"region_level", Value=2)]
		region_level = 2
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"Rules")]
	public enum Rules
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"Limitation_PlayerLevel", Value=0)]
		Limitation_PlayerLevel = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"Limitation_ColdDown", Value=1)]
		Limitation_ColdDown = 1
	}
	
	/// <summary>
	/// SexType numbers female 0 and male 1, unlike RoleSex, which uses boy 1 and girl 2, so
	/// converting between them needs an explicit mapping rather than a cast; an unset SexType reads
	/// as female.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"SexType")]
	public enum SexType
	{
		
		/// <summary>
		///      女为0
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"female", Value=0)]
		female = 0,
		/// <summary>
		///      男为1
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"male", Value=1)]
		male = 1
	}
	
	/// <summary>
	/// The six slots run from noramlAtk at 0 to zhengwuslot at 5 with no gaps, so a slot value maps
	/// onto the indices 0 to 5.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"SkillSlot")]
	public enum SkillSlot
	{
		[global::ProtoBuf.ProtoEnum(Name=@"noramlAtk", Value=0)]
		noramlAtk = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"skill1", Value=1)]
		skill1 = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"skill2", Value=2)]
		skill2 = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"skill3", Value=3)]
		skill3 = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"weapon", Value=4)]
		weapon = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"zhengwuslot", Value=5)]
		zhengwuslot = 5
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"SkillTargetType")]
	public enum SkillTargetType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"enemy", Value=0)]
		enemy = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"self", Value=1)]
		self = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"selfAndTeammate", Value=2)]
		selfAndTeammate = 2
	}
	
	/// <summary>
	/// Only two trigger kinds exist; buff (0) is the default value.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"SkillTrigType")]
	public enum SkillTrigType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"buff", Value=0)]
		buff = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"debuff", Value=1)]
		debuff = 1
	}
	
	/// <summary>
	/// SkillType leaves a gap: no member has a value from 4 to 9, with sword, fist and knife at 1
	/// to 3 and the remaining kinds from 10 to 14.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"SkillType")]
	public enum SkillType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"none", Value=0)]
		none = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"sword", Value=1)]
		sword = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"fist", Value=2)]
		fist = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"knife", Value=3)]
		knife = 3,
		/// <summary>
		///被动技能
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"talent", Value=10)]
		talent = 10,
		/// <summary>
		///宠物技能
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"pet", Value=11)]
		pet = 11,
		/// <summary>
		///QTE技能(圣物技能)
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"QTE", Value=12)]
		QTE = 12,
		/// <summary>
		///阵武技能
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"zhengwu", Value=13)]
		zhengwu = 13,
		/// <summary>
		///怪物技能
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"moster", Value=14)]
		moster = 14
	}

}
