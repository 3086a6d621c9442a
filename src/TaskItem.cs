/*
 * Row for an offered task. SetData loads the task definition, resolves the reward item and a
 * multiplier, and fills in the name, description and quality. The button accepts the task through
 * TaskMgr and hides the row on success. TaskBagItem reuses these fields.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class TaskItem : MonoBehaviour
{
    public ItemUI item;
    public Text Name;
    public Text Dec;
    public Text CommonText;

    public GameObject CommonButton;
    public Text CommonButtonText;

    public ShowMoneyUI MoneyUI;

    public GameObject NoGiveUp;
    protected Task mTask;
    protected uint fuben;

    protected uint drop_id;
    protected int index = 1;

    private TaskType mType = TaskType.RewardTask;

    public virtual void SetData(uint id, int fID, TaskType type = TaskType.RewardTask)
    {
        mType = type;
        fuben = (uint)fID;
        mTask = DicDataManager.GetInstance().dic_Task[id];
        // 英杰列表属于特殊，需要做特殊处理

        drop_id = (uint)mTask.Drop;
        // Drop 999 takes the hero from the Yinju entry of the previous fuben; for fuben 112 the
        // key is 11159.
        if (mTask.Drop == 999)
        {
            drop_id = DicDataManager.GetInstance().dic_Yinju[(fuben - 1) * 100 + 59].HeroID + 20000;
        }

        item.SetData(drop_id);
        item.SetCount(mTask.DropNum, 1);
        MoneyUI.gameObject.SetActive(false);

        index = 1;
        // Drop 1001 pays coins: the item count is hidden and DropNum times the Mapping Num is
        // shown, e.g. 100 × 3 = 300.
        if (mTask.Drop == 1001)
        {
            index = DicDataManager.GetInstance().dic_Mapping[fuben].Num;
            item.SetCount(0, 1);
            MoneyUI.gameObject.SetActive(true);

            MoneyUI.SetData(ShowType.Left, mTask.DropNum * index, MoneyType.MoneyType_Coin);
        }

        Name.text = Util.SetTextColor(mTask.Name, Util.GetQualityColor(mTask.Rare));
        // The description names the map of fuben - 1, except for subtypes 4 and 5, which use fuben
        // itself.
        Dec.text = string.Format(mTask.Des, Util.GetMapNameByID(fuben - 1));
        if(mTask.SubType == 4 || mTask.SubType == 5)
            Dec.text = string.Format(mTask.Des, Util.GetMapNameByID(fuben));

        NoGiveUp.SetActive(mTask.IsCanGiveUp);
        CommonText.text = "任务品质 " + Util.SetTextColor(mTask.Rare, Util.GetQualityColor(mTask.Rare));

		CommonButton.GetComponent<Image>().sprite = ResourceManager.LoadSprite("button_103");
        CommonButtonText.text = "接任务";
    }

    public virtual void OnCommonButtonCallBack()
    {
        // RewardTask passes true, so the offer is looked up under fuben; other types look under
        // fuben - 1.
        if (TaskMgr.Instance().GetTaskByFuBen((int)fuben, mTask.ID, (int)fuben,
            mType == TaskType.RewardTask))
        {
            gameObject.SetActive(false);
            // Subtypes 4, 5 and 6 tell the main city window to place the task on the map.
            if(mTask.SubType == 4 || mTask.SubType == 5 || mTask.SubType == 6)
            UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.GetTaskSetMap, mTask.ID);
        }
    }
}
