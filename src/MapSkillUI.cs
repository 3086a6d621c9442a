/*
 * Window that fills each skill slot with the skill id equal to its position plus one and shows the
 * leader's strategy pool. It redraws everything when told the strategy value changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapSkillUI : UIWndBase {

	public MapSkillItem[] SkillList;
	public MapSkillLeader SkillLeader;
	
	public override void InitUIData ()
	{
		base.InitUIData();
		Init();
	}
	
	private void Init()
	{
		for (uint i = 0; i < SkillList.Length; i++)
		{
			SkillList[i].SetData(i + 1);
		}
        SkillLeader.SetData(ArmyType.Army_Leader);
	}
	
	public override void OnMsg(WindowMsgID msgId, object param)
	{
		base.OnMsg(msgId, param);
		switch (msgId)
		{
			// Sent by MapSkillLeader after a refill, so every use button is enabled or disabled
			// again against the new strategy total.
			case WindowMsgID.UpdateMapSkillItem:
			{
				Init();
				break;
			}
		}
	}
}
