/*
 * Wires a Button click, or failing that a Toggle change, to play a sound once Start runs; the
 * sound ID is looked up in the UI sound table by the sprite name of the control's Image, and stays
 * 501 when no entry matches.
 */
using UnityEngine;
using UnityEngine.UI;


public class BtnOnClickSound : MonoBehaviour
{
    /// <summary>
    /// Fallback ID, kept whenever the sprite name is missing or has no entry in dic_SoundUI.
    /// </summary>
    private uint m_SoundID = 501;
    void Start()
    {
        InitSoundName();
    }

    /// <summary>
    /// 根据按钮的图片名字初始化它的音效的ID
    /// </summary>
    public void InitSoundName()
    {
        // Button wins over Toggle; each call adds another listener, so calling this again besides
        // Start makes one click play the sound twice.
        if (this.GetComponent<Button>() != null)
        {
            this.transform.GetComponent<Button>().onClick.AddListener(PlaySound);
            Button btn = this.GetComponent<Button>();
            // The exact-type test excludes classes derived from Image.
            if (btn.targetGraphic != null && btn.targetGraphic.GetType() == typeof(Image))
            {
                Image img = (Image)btn.targetGraphic;

                if (img != null && img.sprite != null)
                {
                    SetSoundIdByUiName(img.sprite.name);
                }
            }
        }
        else if (this.GetComponent<Toggle>() != null)
        {

            this.GetComponent<Toggle>().onValueChanged.AddListener(PlaySound);
            Toggle tgl = this.GetComponent<Toggle>();
            if (tgl.targetGraphic != null && tgl.targetGraphic.GetType() == typeof(Image))
            {
                Image img = (Image)tgl.targetGraphic;

                if (img != null && img.sprite != null)
                {
                    SetSoundIdByUiName(img.sprite.name);
                }
            }
        }
    }

    /// <summary>
    /// 通过UI图片的名字设置声音ID
    /// </summary>
    /// <param name="spriteName"></param>
    void SetSoundIdByUiName(string spriteName)
    {
        if (string.IsNullOrEmpty(spriteName))
        {
            return;
        }
        if (DicDataManager.GetInstance().dic_SoundUI != null && DicDataManager.GetInstance().dic_SoundUI.ContainsKey(spriteName))
        {
            m_SoundID = DicDataManager.GetInstance().dic_SoundUI[spriteName].SoundId;
        }
    }
    /// <summary>
    /// 通过ID播放音效
    /// </summary>
    public void PlaySound()
    {
        Debug.Log("播放ID：" + m_SoundID + "的音乐");
        MusicManager.Instance.Play(m_SoundID);
    }

    /// <summary>
    /// Toggle overload: plays only when the toggle turns on, so switching it off is silent.
    /// </summary>
    public void PlaySound(bool flag)    //用于playsound
    {
        if (!flag)
        {
            return;
        }
        MusicManager.Instance.Play(m_SoundID);
    }

}
