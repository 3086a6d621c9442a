/*
 * Resolves language keys to display text through a lazily created singleton. String keys are
 * looked up first in the loaded hint table, taking its Chinese or English text, then in a small
 * built-in table of Chinese strings, and otherwise yield a placeholder containing the key while an
 * error is logged. Integer keys use a separate ID table with no built-in fallback. The params
 * overloads format the resolved text with string.Format.
 */
using System.Collections.Generic;



public class LanguageMgr
{
	
	private LanguageMgr()
	{
        // Built-in Chinese fallbacks; Dictionary.Add throws on a duplicate key, so each key may
        // appear only once.
        hardcodedKeyValue.Add("TEXT_PROMPT_02", "提示");
        hardcodedKeyValue.Add("GENERAL_DETERMINE", "确  定");
        hardcodedKeyValue.Add("GENERAL_CANCEL_01", "取  消");
        hardcodedKeyValue.Add("TEXT_CANCEL", "取消");
        hardcodedKeyValue.Add("TEXT_YES", "确定");
        hardcodedKeyValue.Add("EDITION_CHECK_ERROR2", "资源版本号一致，等待加载进入游戏。");
        hardcodedKeyValue.Add("AUTO_2", "开始下载 ：");
        hardcodedKeyValue.Add("AUTO_3", "正在下载 ：");
        hardcodedKeyValue.Add("TEXT_LEGION_NOTICE", "公  告");
        hardcodedKeyValue.Add("LOADING_CONNECT", "连接中…");
        hardcodedKeyValue.Add("LOADING_TOURIST","游客登录");
        hardcodedKeyValue.Add("AUTO_1", "加载版本文件失败，是否重试?");
        hardcodedKeyValue.Add("AUTO_4", "对比下载完毕，准备开始游戏");
        // The {0} placeholder takes the update size in megabytes through the params GetText
        // overload.
        hardcodedKeyValue.Add("UPDATE_TEXT", "有{0}M新内容需要更新，建议使用"+ '\u0057' +'\u0049'+"FI进行下载");
        hardcodedKeyValue.Add("UPDATE_SUCCESS", "更新完成，请重新启动游戏");
        hardcodedKeyValue.Add("NET_BREAK", "网络已经断开，请检测网络并重启游戏");



    }

    static LanguageMgr instance;
	public static LanguageMgr Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new LanguageMgr();
			}
			return instance;
		}
	}

    /// <summary>
    /// Always true here, so the Chinese column is chosen; nothing in this class changes it.
    /// </summary>
    private bool m_bChinese = true;
    private Dictionary<string, string> hardcodedKeyValue = new Dictionary<string, string>();

    public string GetText(string key, params object[] args)
    {
        // Formatting also runs on fallback and placeholder text; a resolved string whose brace
        // placeholder index exceeds the args count throws FormatException.
        string text = string.Format(this.GetText(key), args);
        return text;
    }

    /// <summary>
    /// 通过语言key获取value
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public string GetText(string key)
    {
        string value = string.Empty;
        garravex.Hint hint = null;
        // The table may be null before data loads; the built-in strings are used then.
        if (DicDataManager.GetInstance().dic_LanguageText != null && DicDataManager.GetInstance().dic_LanguageText.TryGetValue(key, out hint))
        {
            if (m_bChinese)
            {
                value = hint.CH_Desc;
            }
            else
            {
                value = hint.EN_Desc;
            }

        }
        else if (hardcodedKeyValue.ContainsKey(key))
        {    
            value = hardcodedKeyValue[key];
        }
        else
        {
            value = "没有HINT表：" + key;
            Util.LogError("no this language key :" + key);
        }

        return value;
    }

    /// <summary>
	/// 通过语言key获取value
	/// </summary>
	/// <param name="key"></param>
	/// <returns></returns>
	public string GetText(int key, params object[] args)
    {
        string text = string.Format(this.GetText(key), args);
        return text;
    }

    /// <summary>
    /// 通过语言key获取value
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public string GetText(int key)
    {
        string value = string.Empty;
        garravex.Hint hint = null;
        if (DicDataManager.GetInstance().dic_LanguageID.TryGetValue(key, out hint))
        {
            if (m_bChinese)
            {
                value = hint.CH_Desc;
            }
            else
            {
                value = hint.EN_Desc;
            }

        }
        else
        {
            value = "没有HINT表：" + key;
            Util.LogError("no this language key :" + key);
        }

        return value;
    }
}
