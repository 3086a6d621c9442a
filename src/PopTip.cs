/*
 * A tip that rises and fades in through a DOTween move: OnInit places it at a start point and
 * fixes a target height 100 units above that point. ShowTip sizes the background to the text and
 * then animates the tip up to that height. The finish is reported through the inherited
 * OnTweenOver callback.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MarqueeUnit
{
	public string Content;
	public int JumpSceneId;
	public bool IsFieldNotice;
}
public class PopTip : TimeTipBase
{
	public Vector3 m_startPoint = new Vector3(0f, -200f, 0f);

	/// <summary>
	/// Target local Y for the rise, computed once in OnInit; with the default start point of -200
	/// it is -100.
	/// </summary>
	private float y;

	public override void OnInit(System.Action showNextAction = null, float showInterval = 0f)
	{
		base.OnInit(showNextAction, showInterval);
		base.transform.localScale = Vector3.one;
		base.transform.localPosition = m_startPoint;
		// The target is taken from the position set on the line above, so OnInit must run before
		// ShowTip.
		y = base.transform.localPosition.y + 100f;
	}

	public override void ShowTip(string tip, Callback onTweenOver, float showPopTipTime)
	{
		mOnTweenOver = onTweenOver;
		txtTip.text = tip;
		// The width grows with the character count plus two characters of padding, while the
		// height is kept; for example, font size 24 and a length of 10 give 24 × 12 = 288.
		backGround.rectTransform.sizeDelta = new Vector2((float)txtTip.fontSize * ((float)Util.CalculateStringLength(tip) + 2f), backGround.rectTransform.sizeDelta.y);
		base.transform.DOLocalMoveY(y, showPopTipTime, false).SetEase(Ease.OutCirc).OnComplete(OnTweenOver);
	}
}
