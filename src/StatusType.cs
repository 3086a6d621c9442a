/*
 * States numbered 0 to 5; IDLE (0) is the default value.
 */
using UnityEngine;
namespace DataDefine;


public enum StatusType
{
    IDLE = 0, 
    
	ATTACK_WAIT = 1,
	
	ATTACK_QIANYAO = 2,
	
	ATTACK_SELECT = 3,
	
	ATTACK_ZHONG =  4,
	
	ATTACK_HOUYAO = 5
}
