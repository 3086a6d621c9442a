/*
 * Runs delayed callbacks on real time, so Time.timeScale does not affect them. StartWaitTime
 * queues a timer on a shared, lazily created component. On each frame the component passes the
 * same realtimeSinceStartup value to the timers in order. Until its wait ends, a timer calls its
 * play callback every frame; then it calls its over callback once and is removed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TimeIgnoreScaleManager : MonoBehaviour
{
    private static TimeIgnoreScaleManager instance = null;
    /// <summary>
    /// Reuses a component already in the scene, or creates one on a new GameObject.
    /// </summary>
    public static TimeIgnoreScaleManager Instance()
    {
        if (instance == null)
        {
            if (FindObjectOfType<TimeIgnoreScaleManager>() != null)
            {
                instance = FindObjectOfType<TimeIgnoreScaleManager>();
            }
            else
            {
                GameObject go = new GameObject("TimeUnscaleManager");
                instance = go.AddComponent<TimeIgnoreScaleManager>();
            }
        }
        return instance;
    }
    private List<IgnoreTimeScaleNew> m_lstTimer = new List<IgnoreTimeScaleNew>();  

    public void StartWaitTime(float waitSecond, Action CallBackPlay, Action CallBackOver,GameObject go)
    {
        IgnoreTimeScaleNew itst = new IgnoreTimeScaleNew(CallBackPlay, CallBackOver, waitSecond, go);
        m_lstTimer.Add(itst);
    }

    private void updateTimerList()
    {
        if (m_lstTimer.Count == 0)
            return;

        // The loop stops at the first finished timer. Timers after it are not updated that frame,
        // and their play callbacks skip one frame. A second timer that finishes in the same frame
        // is removed on the next frame.
        int remove = -1;
        float curTime = Time.realtimeSinceStartup;
        for (int i = 0; i < m_lstTimer.Count; ++i)
        {
            bool flag = m_lstTimer[i].updateTime(curTime);
            if (flag)
            {
                remove = i;
                break;
            }
        }

        if (remove != -1)
        {
            m_lstTimer.RemoveAt(remove);
        }
    }
    void Update()
    {
        updateTimerList();
    }
    void OnDestroy() {
        if (m_lstTimer != null)
        {
            m_lstTimer.Clear();
        }
    }

}
public class IgnoreTimeScaleNew
{
    private Action m_callbackOver;
    private Action m_callbackPlay;
    private float m_fLastTime;    
    private float m_fTimeCount = 1f;
    private bool m_bIsOver;
    /// <summary>
    /// The object is only held here and is cleared when the wait finishes.
    /// </summary>
    private GameObject m_gameobject;  

    public IgnoreTimeScaleNew(Action CallOnPlay, Action CallOnOver, float timeCount, GameObject go)
    {
        m_bIsOver = false;
        m_callbackPlay = CallOnPlay;
        m_callbackOver = CallOnOver;
        m_gameobject = go;
        m_fTimeCount = timeCount;
        m_fLastTime = Time.realtimeSinceStartup;        
    }

    private void onWaitOver()
    {
        m_gameobject = null;
        if (m_callbackOver != null)
            m_callbackOver();
    }

    private void onWait()
    {        
        if (m_callbackPlay != null)
            m_callbackPlay();        
    }

    /// <summary>
    /// Once finished, later calls return true without calling either callback again. For example, a
    /// 2-second wait started at 5.0 calls play at 6.5 and calls over at 7.0, where it returns true.
    /// </summary>
    public bool updateTime(float time)
    {
        if (m_bIsOver)
            return true;

        if (time - m_fLastTime >= m_fTimeCount)
        {
            onWaitOver();
            m_bIsOver = true;
            return true;
        }
        else
            onWait();

        return false;
    }
}
