/*
 * Defines the asset-check window and the AssetCheckData payload its messages carry. Awake adds a
 * second label for download speed and decides whether the first-run extraction hint shows. OnMsg
 * then drives the window: UpdateBar moves the bar and text, LoadFinish swaps the progress panel
 * for the start button, and LoginSuccess sets the GameLogin state and connects. The start button
 * only requests an SDK login, and Update animates the tip text and polls the download speed.
 */
#region

using NtUniSdk;
using UnityEngine;
using UnityEngine.UI;
using FENVILIA.Manager;

#endregion

/// <summary>
/// Message payload: msg is the display text, and value is the bar fill fraction, passed straight
/// into Image.fillAmount.
/// </summary>
public class AssetCheckData
{
    public string msg;
    public float value;
}

public class AssetCheckUI : UIWndBase
{
    public InputField field;
    public Button StarButton;
    public GameObject SliderPanel;
    public Text tips;
    private Text speedTips;
    public Image loadingBar;
    public Text Unziptips;
    private string msg;
    private float timer;
    private string tipMsg = "资源对比中，请稍后";
    private bool showPoint = true;
    public float timeLag = 0.2f;
    private string temp = ".";

    private void Awake()
    {
        loadingBar.fillAmount = 0;
        // The speed label is a clone of tips, parented to this window and placed 20 units above
        // it, so it keeps the tips styling.
        Transform t = Instantiate(tips.gameObject).transform;
        Vector3 ve = tips.gameObject.transform.localPosition;
        Util.AddChildToTarget(transform, t);
        t.localPosition = new Vector3(ve.x, ve.y + 20, ve.z);
        speedTips = t.GetComponent<Text>();
        speedTips.text = string.Empty;
        StarButton.gameObject.SetActive(false);
        SliderPanel.SetActive(true);
        field.text = string.Empty;
        field.gameObject.SetActive(ClientDebug.GetDebugCfg(ClientDebugType.testMode));
        field.gameObject.SetActive(false);
        // The extraction hint shows when AppConst.bulid is greater than Util.GetResVer(), or when
        // the test extraction flag is set.
        if (AppConst.bulid > Util.GetResVer() || GameManager.Instance.bExtractRes_Test)
        {
            Unziptips.text = "首次进入游戏需要拷贝和解压资源，拷贝和解压不需要流量";
            Unziptips.gameObject.SetActive(true);
        }
        else
        {
            Unziptips.gameObject.SetActive(false);
        }
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        if (msgId == WindowMsgID.UpdateBar)
        {
            // Direct cast: a param of another type throws InvalidCastException, and a null param
            // leaves the window unchanged.
            AssetCheckData assetData = (AssetCheckData)param;
            if (assetData != null)
            {
                // Nothing sets showPoint back to true, so the first valid update ends the dot
                // animation for good.
                showPoint = false;
                loadingBar.fillAmount = assetData.value;
                msg = tipMsg = assetData.msg;
            }
        }
        else if (msgId == WindowMsgID.ShowDownLoadSpeed)
        {
            showPoint = false;
            AssetCheckData speedData = (AssetCheckData)param;
            speedTips.text = speedData.msg;
        }
        else if (msgId == WindowMsgID.LoadFinish)
        {
            StarButton.gameObject.SetActive(true);
            SliderPanel.SetActive(false);
            MusicManager.Instance.Play(101);
        }
        else if (msgId == WindowMsgID.LoginSuccess)
        {
            // The state is set to GameLogin before connecting; StarGame acts only in that state.
            GameStateData.SetGameState(GameState.GameLogin);
            NetworkManager.Instance.ConnectServer(false);
        }
        else if (msgId == WindowMsgID.ConnectServerSuccess)
        {

        }
    }

    public void OnClickStarGame()
    {
        //向SDK发起登录

        SdkU3d.SdkLogin();
    }



    private void StarGame()
    {
        if (GameStateData.GetGameState() == GameState.GameLogin)
        {
            UIManager.Instance.CloseWindow(WindowID.AssetCheckUI);
            UIManager.Instance.ShowWindow(WindowID.MainCityUI, false);

            if (ISingleton<GameDataMgr>.Instance().IsGuid)
            {
                UIManager.Instance.ShowWindow(WindowID.GuidanceUI, true);
            }

            GameStateData.SetGameState(GameState.InGame);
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

        // While resources aren't initialised, the first downloadSpeed entry overwrites the speed
        // label every frame, replacing text set by ShowDownLoadSpeed.
        if (ThreadManager.GetInstance().downloadSpeed.Count != 0 && !GameManager.Instance.bResourceInited)
        {
            speedTips.text = "下载速度:" + ThreadManager.GetInstance().downloadSpeed[0];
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

        if (temp.Equals("......")) temp = ".";
        return temp;
    }
}
