using UnityEngine;

public enum SetAttrType
{		
	/// <summary>
	/// 设置神助.
	/// </summary>
	SetGuardianSpirit,
	
	/// <summary>
	/// 仙武排序.
	/// </summary>
	AscendingOrder,	
	
	/// <summary>
	/// 魂魄归体.
	/// </summary>
	ReturnSoul,
	
	/// <summary>
	/// 升级.
	/// </summary>
	Upgrade
}
