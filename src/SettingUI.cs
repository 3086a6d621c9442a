/*
 * Settings window with three switches, for music, sound effects and the guide, each read from and
 * written to GameDataMgr. Each Set method picks the on or off sprite and moves the switch text to
 * x = 55 or -55. Each click handler flips the stored flag and then redraws its switch. Awake also
 * stores the SDK's version string in AppConst.version and shows it in the version label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using garravex;
using NtUniSdk;

public class SettingUI : UIWndBase
{
    public Image musicImage;
    public GameObject musicText;
    public Image effectImage;
    public GameObject effectText;
    public Image guidImage;
    public GameObject guidText;
    public Text Version;

    public override void InitUIData()
    {
        // Redraws all three switches from the stored flags.
        base.InitUIData();
        SetMusic();
        SetEffect();
        SetGuid();
    }

    public void Awake()
    {
        AppConst.version = SdkU3d.SdkGetVersion();

        Version.text = "版本号 " + AppConst.version;
    }
    void Start()
    {

    }

    /// <summary>
    /// 设置背景音乐是否开启
    /// </summary>
    public void SetMusic()
    {
        if (ISingleton<GameDataMgr>.Instance().m_bMusiceSound)
        {
            musicImage.sprite = ResourceManager.LoadSprite("button_on");
            musicText.transform.localPosition = new Vector3(55, 0, 0);
        }
        else
        {
            musicImage.sprite = ResourceManager.LoadSprite("button_off");
            musicText.transform.localPosition = new Vector3(-55, 0, 0);
        }
    }
    /// <summary>
    /// 设置音效
    /// </summary>
    public void SetEffect()
    {
        if (ISingleton<GameDataMgr>.Instance().m_bSoundEffect)
        {
            effectImage.sprite = ResourceManager.LoadSprite("button_on");
            effectText.transform.localPosition = new Vector3(55, 0, 0);
        }
        else
        {
            effectImage.sprite = ResourceManager.LoadSprite("button_off");
            effectText.transform.localPosition = new Vector3(-55, 0, 0);
        }
    }

    /// <summary>
    /// 设置新手引导开关
    /// </summary>
    public void SetGuid()
    {
        // The guide switch is inverted: the stored flag records the guide as closed, so on shows
        // when IsCloseGuid is false.
        if (!ISingleton<GameDataMgr>.Instance().IsCloseGuid)
        {
            this.guidImage.sprite = ResourceManager.LoadSprite("button_on");
            guidText.transform.localPosition = new Vector3(55, 0, 0);
        }
        else
        {
            guidImage.sprite = ResourceManager.LoadSprite("button_off");
            guidText.transform.localPosition = new Vector3(-55, 0, 0);
        }
    }

    #region 按钮事件
    public void OnClickMusic()
    {
        // The flag is changed through GameDataMgr first, so the redraw reads the new value.
        ISingleton<GameDataMgr>.Instance().SetMusiceSound(!(ISingleton<GameDataMgr>.Instance().m_bMusiceSound));
        SetMusic();
    }

    public void OnClickEffect()
    {
        ISingleton<GameDataMgr>.Instance().SetSoundEffect(!(ISingleton<GameDataMgr>.Instance().m_bSoundEffect));
        SetEffect();
    }

    public void OnClickGuid()
    {
        ISingleton<GameDataMgr>.Instance().CloseGuid(!ISingleton<GameDataMgr>.Instance().IsCloseGuid);
        SetGuid();
    }

    public void OnClickRecharge()
    {
        UIManager.Instance.ShowWindow(WindowID.ArchiveUI);
    }

    public void OnClickCallMe()
    {
        string text = "\n新三国玩家官方群：100000000";
        // Appends the contact line to the text of information entry 110 and shows the result in an
        // info tip.
        TipsManager.GetInstance().LoadShowInfoTips("致玩家", (DicDataManager.GetInstance().dic_Information[110].TEXT + text));
    }
    #endregion
}
