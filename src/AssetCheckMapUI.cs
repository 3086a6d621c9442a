/*
 * Shows asset-loading progress: UpdateBar copies a non-null data's fill fraction and message into
 * the bar and label, and each frame Update redraws the label, appending animated dots until the
 * first such update.
 */
#region

using garravex;
using UnityEngine;
using UnityEngine.UI;

#endregion

public class AssetCheckMapUI : MonoBehaviour
{
    public Text tips;
    public Image loadingBar;
    private string msg;
    private float timer;
    private string tipMsg = "加载资源中，请稍后";
    private bool showPoint = true;
    public float timeLag = 0.2f;
    private string temp = ".";

    private void Awake()
    {
        loadingBar.fillAmount = 0;
    }

    public void UpdateBar(AssetCheckData data)
    {
        if (data != null)
        {
            showPoint = false;
            loadingBar.fillAmount = data.value;
            msg = tipMsg = data.msg;
        }
    }

    private void Update()
    {
        if (showPoint)
        {
            tips.text = tipMsg + ShowPoint();
        }
        else
        {
            tips.text = tipMsg;
        }
    }

    private string ShowPoint()
    {
        if (timer > timeLag)
        {
            timer -= timeLag;
            temp += ".";
        }
        else
        {
            timer += Time.deltaTime;
        }
        // Dots grow by one each time timer passes timeLag; reaching six wraps back to one, so one
        // to five dots cycle.
        if (temp.Equals("......")) temp = ".";
        Debug.Log(temp);
        return temp;
    }



}
