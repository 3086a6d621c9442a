/*
 * Declares WindowBarType and WindowColliderType, each with Default equal to 0.
 */
using UnityEngine;

public enum WindowBarType
{
    //默认按钮栏，上端删除返回按钮
    Default = 0,
}

public enum WindowColliderType 
{
    //动态关闭窗口
    Default = 0,

    //不动态关闭窗口，点击Collider触发关闭流程
    Collider = 1,

}
