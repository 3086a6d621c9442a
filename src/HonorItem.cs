/*
 * Fills one honor-title row: name, current and target honor, reward items and a claim button.
 * SetData picks one of three button states from ExpeditionMgr's claimed flags and honor value.
 * OnClickGetAward grants the rewards parsed by ShowAwards and records the claim.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class HonorItem : MonoBehaviour {

    public ItemUI[] ItemList;
    public Text TitleName;
    public Text TotalHonorVal;
    public Text TargetHonorVal;
    public Button GetButton;
    public Text ButtonText;

    //奖励的物品的ID与数量
    private string[] RewardID;
    private string[] RewardNum;

    private garravex.Rongyu rongYu;

    public void SetData(object obj) {
        rongYu = (Rongyu)obj;
        TitleName.text = "荣誉称号 <Size=22>" + Util.SetTextColor(rongYu.Name, Quality.Quality_Green) + "</Size>";
        TotalHonorVal.text = ISingleton<ExpeditionMgr>.Instance().HonorValue.ToString();
        TargetHonorVal.text = rongYu.RongyuValue.ToString();

        ShowAwards(rongYu);

        // Claim flags are indexed by ID minus one, so title ID 1 uses slot 0.
        bool hasGetAward = ISingleton<ExpeditionMgr>.Instance().GotAwardList[rongYu.ID - 1];
        int curHonorValue = ISingleton<ExpeditionMgr>.Instance().HonorValue;
        // Claimable when unclaimed and honor reaches the target; unclaimed and below target shows
        // 未领取 disabled; anything else counts as claimed.
        if (hasGetAward == false && curHonorValue >= rongYu.RongyuValue)
        {
            GetButton.interactable = true;
            GetButton.image.sprite = ResourceManager.LoadSprite("button_103");
            ButtonText.text = "领取";
        }
        else if (hasGetAward == false && curHonorValue < rongYu.RongyuValue)
        {
            GetButton.interactable = false;
            GetButton.image.sprite = ResourceManager.LoadSprite("button_100");
            ButtonText.text = "未领取";
        }
        else
        {
            GetButton.interactable = false;
            GetButton.image.sprite = ResourceManager.LoadSprite("button_100");
            ButtonText.text = "已领取";
        }
    }

    //显示奖品
    public void ShowAwards(Rongyu rongYu) { 
        ActivityReward reward = DicDataManager.GetInstance().dic_Activity_Reward[rongYu.Reward];
        RewardID = reward.Items.Split(new char[] { AppConst.GameFenHao });
        RewardNum = reward.Num.Split(new char[] { AppConst.GameFenHao });
        // Both reward strings must split into at least ItemList.Length parts, since part i fills
        // slot i.
        for (int i = 0; i < ItemList.Length; i++)
        {
            ItemList[i].SetData(uint.Parse(RewardID[i]));
            ItemList[i].SetCount(int.Parse(RewardNum[i]), 1);
        }
    }

    //点击领取按钮
    public void OnClickGetAward() {
        // Uses RewardID and RewardNum from the last ShowAwards, so SetData must have run for this
        // row first.
        ButtonText.text = "已领取";
        GetButton.interactable = false;
        GetButton.image.sprite = ResourceManager.LoadSprite("button_100");
        Util.GetAndShowAward2(RewardID, RewardNum, 1);
        ISingleton<ExpeditionMgr>.Instance().GotAward((int)rongYu.ID - 1);
    }
}
