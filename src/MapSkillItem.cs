/*
 * Shows one map skill's name, description, cost and icon from the skill table, and spends strategy
 * points to use it. SetData must run first, because OnUseMapSkill relies on the stored ID and
 * cost. MapSkillUI fills its slots with ids 1 upward.
 */
using garravex;
using UnityEngine;
using UnityEngine.UI;

public class MapSkillItem : MonoBehaviour {
	
	public Text SkillName;
	public Text Dec;
	public Text Cost;
	public Image Icon;
	public MapSkillUI SkillUI;
	public Button UseSkillButton;

	private uint ID;
    private int costNum;
	
	public void SetData(uint id)
	{	
		ID = id;
		MapSkill data = DicDataManager.GetInstance().dic_MapSkill[id];
		SkillName.text = data.Name;
		Dec.text = data.Des;
        costNum = data.Num;
		Cost.text = data.Num.ToString();
		Icon.sprite = ResourceManager.LoadSprite(data.Icon);
        // The button is enabled only while current strategy covers the cost; for example, a cost
        // of 30 with 25 points leaves it disabled. OnUseMapSkill does not check the total again.
        UseSkillButton.interactable = (ISingleton<GameDataMgr>.Instance().Strategy >= data.Num);
	}
	
	public void OnUseMapSkill()
	{
        ISingleton<GameDataMgr>.Instance().AddStrategy(-costNum);
		SkillUI.Close ();
		// Each case matches a skill id passed to SetData. An id with no case still spends the cost
		// and closes the window.
		switch (ID)
		{
			case 1:
			{
				UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UseMoveNoTriggerEnemy, 50);
				break;
			}
			case 2:
			{
				ArmyDataMgr.Instance().UseReviveHp();
				break;
			}
			case 3:
			{
				ArmyDataMgr.Instance().RvciveMp(0.4f);
				break;
			}
			case 4:
			{
				ArmyDataMgr.Instance().UseReviveMp();
				break;
			}
			case 5:
			{
				UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UseBackToChengChi, null);
				break;
			}
		}
	}
}
