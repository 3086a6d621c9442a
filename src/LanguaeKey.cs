/*
 * On start, replaces the text of a Text on the same object with the localized string for Key;
 * nothing happens without a Text or with an empty Key.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 可以直接挂载在UI上面，识别key为具体的语言
/// </summary>
[AddComponentMenu("UI/LanguageKey")]
public class LanguaeKey : MonoBehaviour {

    private Text _text;

    public string Key = string.Empty;

	// Use this for initialization
	void Start () {

        _text = this.GetComponent<Text>();


        if (_text == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(Key))
        {
           return;
        }

        _text.text = LanguageMgr.Instance.GetText(Key);
	}
}
