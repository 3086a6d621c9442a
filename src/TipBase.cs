/*
 * An abstract base for on-screen tips. Awake runs OnInit with default arguments, and subclasses
 * implement ShowTip. When their animation ends they call OnTweenOver, which passes this tip's
 * GameObject to the callback stored in mOnTweenOver, so the caller knows which tip finished.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class TipBase : MonoBehaviour
{
	public delegate void Callback(GameObject gobj);

	public Text txtTip;

	public Image backGround;

	public Callback mOnTweenOver;

	private void Awake()
	{
		OnInit();
	}

	public abstract void ShowTip(string tip, Callback onTweenOver, float showPopTipTime);

	protected void OnTweenOver()
	{
		if (mOnTweenOver != null)
		{
			mOnTweenOver(base.gameObject);
		}
	}

	public virtual void OnInit(System.Action showNextAction = null, float showInterval = 0f)
	{
	}
}
