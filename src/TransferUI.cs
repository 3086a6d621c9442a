/*
 * Window that shows a target city and its buildings and moves the player there for 50 strategy
 * points. The target id arrives with the InitTransferUI message. The transfer rewrites
 * PlayerMapMgr and tells the main city to load the new map.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class TransferUI : UIWndBase
{
	public Text CityName;
	public Image Bg;
	public Image[] BulidingBg;
	
	private uint CityId;

	private string data;
	
	public override void InitUIData()
	{
		base.InitUIData();
	}
	
	public override void OnMsg(WindowMsgID msgId, object param)
	{
		base.OnMsg(msgId, param);
		if (msgId == WindowMsgID.InitTransferUI)
		{
			CityId = (uint)param;
			Init();
		}
	}
	
    private void Init()
    {
        CityName.text = DicDataManager.GetInstance().dic_MapID[CityId].Name;
        // Each character of this string picks the sprite for the building image at the same index,
        // so the string must not be longer than BulidingBg.
        data = DicDataManager.GetInstance().dic_Mapping[CityId].Paibian;
        for (int i = 0; i < data.Length; i++)
        {
            switch (data[i])
            {
                // '0', '1' and '2' select three sprites; any other character leaves that image
                // unchanged.
                case '0':
                    BulidingBg[i].sprite = ResourceManager.LoadSprite("paibian3");
                    break;
                case '1':
                    BulidingBg[i].sprite = ResourceManager.LoadSprite("paibian1");
                    break;
                case '2':
                    BulidingBg[i].sprite = ResourceManager.LoadSprite("paibian2");
                    break;
            }
        }

        // The default background is applied only when the image has no sprite.
        if (Bg.sprite == null)
        {
            Bg.sprite = ResourceManager.LoadSprite("paibian4");
        }
    }
	
	public void OnClickTransfer()
	{
		if (ISingleton<GameDataMgr>.Instance().Strategy >= 50)
		{
            ISingleton<GameDataMgr>.Instance().AddStrategy(-50);
			// The location is updated before EnterOtherMap is sent. The id is unpacked as
			// state*100 + county*10 + level.
			ISingleton<PlayerMapMgr>.Instance().SetMap((int)CityId);
			UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.EnterOtherMap, MapBulidType.ZhuBen);
			// Closes the world map beneath this window as well as this window.
			UIManager.Instance.CloseWindow(WindowID.WordMapUI);
			Close();		
		}
		else
		{
            ISingleton<CommonTip>.Instance().ShowStrategyNotEnough();
		}
	}
}
