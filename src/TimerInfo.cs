/*
 * Holds one timer's tick count, stop and delete flags, target object and class name. The
 * constructor leaves tick at 0 and stop false.
 */
using System;
using UnityEngine;
using CommonMethod;

public class TimerInfo
{
    public Int64 tick;
    public bool stop;
    public bool delete;
    public UnityEngine.Object target;
    public string className;

    public TimerInfo(string className, UnityEngine.Object target)
    {
        this.className = className;
        this.target = target;
        this.delete = false;
    }
}
