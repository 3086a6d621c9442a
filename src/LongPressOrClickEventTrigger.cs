/*
 * Turns pointer input on one element into either a single click or a repeating long press. Pointer
 * down starts a timer that Update checks each frame. Pointer up, exit or disabling stops it, and a
 * click is dropped if a long press fired during that press.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;


public class LongPressOrClickEventTrigger : UIBehaviour ,IPointerDownHandler,IPointerUpHandler,IPointerExitHandler,IPointerClickHandler  {

    bool isPointerDown = false;
    bool isLongPress = false;
    float timePressStarted;
    /// <summary>
    /// Seconds a press must last before onLongPress fires, and also the interval at which it
    /// repeats while held.
    /// </summary>
    public float durationThreshold = 0.2f;//判断间隔，0.2s

    public UnityEvent onLongPress = new UnityEvent();
    public UnityEvent onClick = new UnityEvent();

    //每帧调用
    private void Update() {
        if (isPointerDown) {
            if (Time.time - timePressStarted > durationThreshold) {
                
                    onLongPress.Invoke();
                    // Restarting the timer makes the event repeat: with 0.2s, holding for 0.5s
                    // fires it near 0.2s and again near 0.4s.
                    timePressStarted = Time.time;
                    isLongPress = true;

            }
        }

    }

    //鼠标压下
    public void OnPointerDown(PointerEventData eventData) {
        Util.LogBrarano("OnPointerDown");
        timePressStarted = Time.time;
        isPointerDown = true;
        isLongPress = false;
    }

    //鼠标抬起
    public void OnPointerUp(PointerEventData eventData) {
        Util.LogBrarano("OnPointerUp");
        isPointerDown = false;
    }
    //鼠标退出
    public void OnPointerExit(PointerEventData eventData) {
        isPointerDown = false;
    }
    //鼠标点击一次
    public void OnPointerClick(PointerEventData eventData) {
        if (!isLongPress) {
            Util.LogBrarano("OnPointerClick");
            onClick.Invoke();
        }
        // Cleared here so the next tap counts as a click again.
        isLongPress = false;
    }

    protected override void OnDisable() {
        isPointerDown = false;
        
    }
}
