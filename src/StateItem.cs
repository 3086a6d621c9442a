/*
 * One county entry on a state map. It shows the county's exploration percentage, its names and
 * whether its level 2 id is unlocked, and offers a transfer there. SetData builds that id, and the
 * other methods read it.
 */
using UnityEngine;
using UnityEngine.UI;

public class StateItem : MonoBehaviour {

	public Text TansuoduText;
	public Text IsUnlockText;
	public Button TransferBtn;
	public Text CountyName;
	public Text LevelName;

	private uint fuben;

	public void SetData(uint state, uint cunty)
	{
		// Example: state 3, county 2 gives 322; fuben - 1 (321) is level 1 of the same county.
		fuben = state * 100 + cunty * 10 + 2;
		TansuoduText.text = "探索度" + GetTanSuoDu() + "%";
		// The county name comes from level 1 and the building name from level 2.
		CountyName.text = Util.GetMapNameByID(fuben - 1);
		LevelName.text = Util.GetMapNameByID(fuben);
		
        bool lastFlag = ISingleton<FuBenMgr>.Instance().IsUnLockFuBen(fuben);
		if (lastFlag)
		{
			// The transfer button and green label appear only when level 2 is unlocked.
			TransferBtn.GetComponent<Image>().sprite = ResourceManager.LoadSprite("chengchianniu");
			TransferBtn.gameObject.SetActive(true);
			IsUnlockText.text = Util.SetTextColor("已占领", Quality.Quality_Green);
		}
		else
		{
			TransferBtn.gameObject.SetActive(false);
			IsUnlockText.text = Util.SetTextColor("未占领", Quality.Quality_Red);
		}
	}

	private int GetTanSuoDu()
	{
		int tansuodu = 0;
		int box = 0;
		int boss = 0;
      
        // Same scoring as the mini map, but taken from level 1, and it returns 0 when no data
        // exists for that id.
        FuBenData fuShow = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben - 1);
        if (fuShow != null)
        {
            if (fuShow.IsUnLock)
            {
                tansuodu += 25;
            }

            box = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben - 1).GetBoxNum;
            boss = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben - 1).KillCommonBoss;
            tansuodu += (box + boss) * 5;
            if (tansuodu > 100)
            {
                tansuodu = 100;
            }
        }
		return tansuodu;
	}

	public void OnClickShowTransferUI()
	{
		UIManager.Instance.ShowWindow(WindowID.TransferUI, true);
        // The window opens first, then receives the level 2 id as its target.
        UIManager.Instance.SendMsg(WindowID.TransferUI, WindowMsgID.InitTransferUI, fuben);
	}
}
