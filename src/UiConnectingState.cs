using UnityEngine;

public enum UiConnectingState
{	
	None = 0, // 	没有连接
	
	Ready = 1, // 	对话层已经弹起并正确输入账户口令
	
	ShowUI = 2, //		当前对话层正弹出显示成功
	
	ToReconnect = 3, //  重新发起连接
	
	ToReconnectNoUI = 4,//	重新发起连接，没有对话层
	
	Over = 5//		放弃连接
}
