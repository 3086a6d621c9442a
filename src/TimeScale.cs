/*
 * Combines requests for slowed game time. Scale adds a request with a target scale and a duration.
 * Each frame the manager applies the lowest scale among live requests through Util.SetTimeScale,
 * or 1 when none are left. Requests count down unscaled time and expire when it reaches zero,
 * unless waitForSignal keeps them until StopTimeScaler removes them. The manager disables itself
 * when its list empties, Scale re-enables it, and a scene load clears every request.
 */
using System.Collections.Generic;
using UnityEngine;
using Global;

public class TimeScale
{
    public float scale;
    /// <summary>
    /// time is the remaining time in unscaled seconds. It can go below zero while waitForSignal
    /// holds the request.
    /// </summary>
    public float time;
    public bool waitForSignal;

    public TimeScale(float scale, float time, bool signal)
    {
        this.scale = scale;
        this.time = time;
        waitForSignal = signal;
    }
}

public class TimeScaleManager : MonoBehaviour
{
    private static TimeScaleManager instance = null;
    public static TimeScaleManager Instance
    {
        get
        {
            if (instance == null)
            {
                if (FindObjectOfType<TimeScaleManager>() != null)
                    instance = FindObjectOfType<TimeScaleManager>();
                else
                {
                    GameObject go = new GameObject("TimeScaleManager");
                    instance = go.AddComponent<TimeScaleManager>();
                }
            }
            return instance;
        }
    }

    private List<TimeScale> m_lsScales = new List<TimeScale>();
    public float scale = 1.0f;

    void Start()
    {

    }

    void Update()
    {
        scale = 1.0f;
        for (int i = 0; i < m_lsScales.Count; ++i)
        {
            // Unscaled time lets a request with scale 0 still run out.
            m_lsScales[i].time -= Time.unscaledDeltaTime;
            if (m_lsScales[i].waitForSignal == false && m_lsScales[i].time <= 0)
            {
                // After RemoveAt, the next element moves into index i, and --i makes sure it is
                // still visited.
                m_lsScales.RemoveAt(i);
                --i;
            }
            else
            {
                // The lowest scale wins. With requests at 0.5 and 0.2, 0.2 applies until that
                // request ends, then 0.5.
                if (m_lsScales[i].scale < scale)
                    scale = m_lsScales[i].scale;
            }
        }
        Util.SetTimeScale(scale);        

        // stop update if no timer
        if (m_lsScales.Count == 0 && Instance.enabled == true)
        {     
            Instance.enabled = false;
        }
    }

    /// <summary>
    /// Returns the request as a handle for StopTimeScaler. This is needed to end a request that
    /// waits for a signal.
    /// </summary>
    public static TimeScale Scale(float scale, float time, bool needSignal)
    {
        TimeScale ts = new TimeScale(scale, time, needSignal);
        Instance.m_lsScales.Add(ts);
        if (Instance.enabled == false)
        {
            Instance.enabled = true;
        }
        return ts;
    }

    public static void StopTimeScaler(TimeScale scaler)
    {
        Instance.m_lsScales.Remove(scaler);
    }

    public static void StopAllTimeScaler()
    {
        Instance.m_lsScales.Clear();

        if (Instance.enabled)
        {
            Instance.enabled = false;
        }

        // Clearing the list alone would leave the last applied scale in place, so the scale is set
        // back to 1 here.
        Instance.scale = 1.0f;
        Util.SetTimeScale(Instance.scale);

    }

    /// <summary>
    /// Unity calls this after a scene loads, so no slowdown carries over into the new scene.
    /// </summary>
    public void OnLevelWasLoaded(int levelId)
    {
        StopAllTimeScaler();
    }
}
