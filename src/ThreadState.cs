using UnityEngine;

public enum ThreadState
{
	/// <summary>
	/// 无线程.
	/// </summary>
	None = 0,
	
	/// <summary>
	/// 处理线程.
	/// </summary>
	Running = 1,
	
	/// <summary>
	/// 处理终结.
	/// </summary>
	Final = 2
}
