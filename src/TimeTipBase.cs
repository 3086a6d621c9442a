using UnityEngine;

/// <summary>
/// A tip with a shown time. OnInit starts the time anew; when showInterval seconds are over the tip
/// ends (OnTipOver) and showNextAction lets its manager show the next tip. An interval of 0, as
/// Awake passes, starts no time.
/// </summary>
public abstract class TimeTipBase : TipBase
{
    private System.Action mShowNextAction;

    public override void OnInit(System.Action showNextAction = null, float showInterval = 0f)
    {
        mShowNextAction = showNextAction;
        CancelInvoke("TimeOver");
        if (showInterval > 0f)
        {
            Invoke("TimeOver", showInterval);
        }
    }

    private void TimeOver()
    {
        OnTipOver();
        if (mShowNextAction != null)
        {
            mShowNextAction();
        }
    }

    /// <summary>
    /// A tip that does not end by its own animation reports its end here.
    /// </summary>
    protected virtual void OnTipOver()
    {
    }
}
