/*
 * Makes this object's Image blink endlessly by fading its alpha to zero and back over durTime each
 * way.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIFlicker : MonoBehaviour
{

    //时间段
    public float durTime = 0.2f;

    private Image icon;


    void Start()
    {
        icon = this.gameObject.GetComponent<Image>();

        if (icon != null)
        {
            // SetUpdate(true) keeps the icon blinking when Time.timeScale is zero.
            icon.DOFade(0,durTime).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo).SetUpdate(true);
        }
    }
}
