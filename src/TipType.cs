using UnityEngine;
namespace DataDefine;

public enum TipType
{
    /// <summary>
    /// 走马灯.
    /// </summary>
    Marquee = 1,
	
	/// <summary>
	/// 弹出错误提示框.
	/// </summary>
	PopTip = 2,
	
	/// <summary>
	/// 固定提示栏.
	/// </summary>
	FixedTip = 3,
}
