/*
 * Plain data passed between skill tables, BuffAction and event listeners: EBuffParam pairs a table
 * buff with its value and duration, and BuffData is one buff instance with source, target, kind,
 * value and timing.
 */
using System;

public class EBuffParam
{
    public garravex.Buff buff;

    public float buffValue;

    public float continueTime;
}

public class BuffData
{
    public BaseAction fromAction;

    public BaseAction toAction;
    //Buff类型
    public EBuffType             Type;
    //Buff子类型
    public EBuffSubType      SubType;
    //Buff目标类型
    public EBufTargetType TargetType;
    //Buff值类型
    public EBuffValueType  ValueType;
    //是否暴击
    public bool IsCrit = false;
    //BuffValue 值
    private float buffvalue_ = 1f;
    public float BuffBaseValue = 0;

    private float continuetime_ = 0;
    
    public Action<BuffData> BuffEndCallBack;

    public float StartTime;
   
    public string BuffEffectPrefab_ = String.Empty;

    public  uint ID;

    public string BuffIcon;
    
    public float BuffValue
    {
        set{this.buffvalue_ = value;}
        get{return buffvalue_;}
    }
    public float ContinueTime
    {
        set { this.continuetime_ = value; }
        get { return continuetime_; }
    }
}
