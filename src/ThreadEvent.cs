/*
 * Plain data holders: an event key with an ordered parameter list handed to the main thread, and a
 * notification name paired with a single parameter.
 */
using System.Collections.Generic;
/// <summary>
/// 消息体.
/// 在TH线程选起一个事件，目的是为主线城做一些C#无法线程化的工作.
/// key：事件标识
/// evParams：事件传递参数
/// </summary>
public class ThreadEvent
{
    public string Key;
    /// <summary>
    /// The list is created up front so callers can add parameters without a null check.
    /// </summary>
    public List<object> evParams = new List<object>();
}
/// <summary>
/// 事件Notification的派发数据结构
/// </summary>
public class NotiData
{
    public string evName;
    public object evParam;

    public NotiData(string name, object param)
    {
        evName = name;
        evParam = param;
    }
}
