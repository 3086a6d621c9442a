/*
 * Common-task variant of the reward window: price and type are set before the base initialization
 * uses them. The Yinju entry keyed fuBen * 100 + 59 then supplies the name, the dialog and the
 * hero item.
 */
using UnityEngine;
using garravex;
using UnityEngine.UI;

public class TaskCommonUI : TaskRewardUI
{
    public ItemUI item;
    public Text Name;
    public Text Dialog;


    public override void InitUIData()
    {
        price = 50;
        mType = TaskType.CommonTask;

        base.InitUIData();

        Yinju data = DicDataManager.GetInstance().dic_Yinju[(uint)fuBen * 100 + 59];

        Name.text = data.HeroName;

        Dialog.text = data.Dia;

        item.SetData(data.HeroID);
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
    }
}
