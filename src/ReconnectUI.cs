/*
 * Drives a reconnect spinner through a timed state machine. Setting Visiable to true activates the
 * object and resets the state to None. A caller then moves it to Ready, which waits three seconds
 * of real time before ShowUI shows the background and the spinning sprite. After eight more
 * seconds, ShowUI moves to ToReconnect, which keeps the spinner shown. Over hides everything and
 * deactivates the object. The timers use Time.realtimeSinceStartup, so slowing or pausing game
 * time does not delay them.
 */
using UnityEngine;
using DG.Tweening;
using Global;

public class ReconnectUI : MonoBehaviour
{
    public GameObject SpriteBg;
    public GameObject SpriteMum;

    public UiConnectingState m_State;
    private float m_fShowTime = 3;
    private float m_fStartShowTime;
    private float m_fReconnectTime = 8;
    private float m_fStartReconnectTime;
    public float RotateSpeed = 600;
    private bool mShowRotate = false;

    /// <summary>
    /// Setting this to true always resets the state to None, even if the object was already active.
    /// The timers only start once a caller calls ChangeShowState(Ready).
    /// </summary>
    public bool Visiable
    {
        get { return gameObject.activeSelf; }
        set
        {
            if (value)
            {
                if (!gameObject.activeSelf)
                {
                    gameObject.SetActive(true);
                }
            }
            else
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
            }
            if (value)
            {
                ChangeShowState(UiConnectingState.None);
            }
        }
    }

    public void ChangeShowState(UiConnectingState state)
    {
        m_State = state;

        switch (m_State)
        {
            case UiConnectingState.None:
                setUI(false);
                break;
            case UiConnectingState.Ready:
                m_fStartShowTime = Time.realtimeSinceStartup;
                setUI(false);
                break;
            case UiConnectingState.ShowUI:
                m_fStartReconnectTime = Time.realtimeSinceStartup;
                setUI(true);
                break;
            case UiConnectingState.ToReconnect:
                setUI(true);
                break;
            // The Visiable setter called with false does not call ChangeShowState again, so this
            // case cannot recurse.
            case UiConnectingState.Over:
                setUI(false);
                Visiable = false;
                break;
            case UiConnectingState.ToReconnectNoUI:
                setUI(false);
                break;
        }
    }

    void UpdateState()
    {
        // The timers are checked only every tenth frame, so a change of state can fire up to nine
        // frames late. For example, Ready entered at t=10.0 switches to ShowUI on the first
        // checked frame at or after 13.0, and to ToReconnect at or after 21.0.
        if (Time.frameCount % 10 != 0)
            return;
        switch (m_State)
        {
            case UiConnectingState.Ready:
                UpdateReady();
                break;
            case UiConnectingState.ShowUI:
                UpdateShowUI();
                break;
            default:
                break;
        }
    }
    void UpdateReady()
    {
        float tim = Time.realtimeSinceStartup;
        if (tim - m_fStartShowTime >= m_fShowTime)
        {
            m_fStartShowTime = tim;
            ChangeShowState(UiConnectingState.ShowUI);
        }
    }

    void UpdateShowUI()
    {
        float tim = Time.realtimeSinceStartup;
        if (tim - m_fStartReconnectTime >= m_fReconnectTime)
        {
            m_fStartReconnectTime = tim;
            ChangeShowState(UiConnectingState.ToReconnect);
        }
    }

    void Update()
    {
        UpdateState();
        UpdateRotate();
    }

    void UpdateRotate()
    {
        // The rotation uses scaled deltaTime, so the sprite stands still while Time.timeScale is
        // zero, even though the state timers keep running.
        if (mShowRotate)
            SpriteMum.transform.Rotate(Vector3.forward, Time.deltaTime * RotateSpeed);
    }
    /// <summary>
    /// Shows or hides the background and the spinner together and turns the rotation on or off with
    /// them. The activeSelf checks skip SetActive calls that would change nothing.
    /// </summary>
    void setUI(bool _value)
    {
        mShowRotate = _value;
        if (SpriteBg.activeSelf != _value)
            SpriteBg.SetActive(_value);
        if (SpriteMum.activeSelf != _value)
            SpriteMum.SetActive(_value);
    }
}
