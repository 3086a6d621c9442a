/*
 * A tip that stays at FixedPostion. OnInit gives the base ShowTime in place of the showInterval
 * argument. ShowTip only stores the callback and the text, ignoring the time passed in. OnTipOver
 * hands the tip's GameObject to the stored callback.
 */
using UnityEngine;
using System;

public class FixedTip : TimeTipBase
{

    protected TipBase.Callback mOnTweenOver;
    public float ShowTime = 1;
    public Vector3 FixedPostion = new Vector3(0, 0, 0);


    public override void OnInit(System.Action showNextAction = null,float showInterval= 0)
    {
        base.OnInit(showNextAction, ShowTime);
        this.transform.localScale = Vector3.one;
        this.transform.localPosition = FixedPostion;
  

    }

    public override void ShowTip(string tip, TipBase.Callback onTweenOver,float showPopTipTime)
    {
        this.mOnTweenOver = onTweenOver;
        txtTip.text = tip;
    }

    protected override void OnTipOver()
    {
        if (mOnTweenOver != null)
        {
            mOnTweenOver(gameObject);
        }
    }


}
