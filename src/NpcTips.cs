/*
 * Plays an NPC conversation. DialogTips clones one DialogItem per say id listed on the NPC and
 * reveals them one click at a time. Closing applies the NPC's outcomes: an item drop, removing the
 * NPC from the main city, starting a waiting battle, and an optional prompt to fight. DialogItem
 * fills one line from the Dialog table and mirrors its layout for right-side speakers. The click
 * handler stays attached only while more lines remain.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogItem :MonoBehaviour
{
    public Image Icon;

    public Text Name;

    public Text SayInfo;

    private garravex.Say mDialog;

    private garravex.Item mItem;

    public void SetData(uint id)
    {
        mDialog = DicDataManager.GetInstance().dic_Dialog[id];

        // The speaker's portrait and name come from the Item table, keyed by the dialog's Icon
        // value.
        mItem = DicDataManager.GetInstance().dic_Item[mDialog.Icon];

        Icon.sprite = ResourceManager.LoadSprite(mItem.Icon);

        Name.text = mItem.Name;

        SayInfo.text = mDialog.SayWord;

        // Right-side lines put the portrait at x 260 and move the text to x -48; left-side lines
        // mirror both, keeping the text's y.
        if (mDialog.IsRight)
        {
            Icon.transform.localPosition = new Vector3(260, 12, 0);

            SayInfo.transform.localPosition = new Vector3(-48, SayInfo.transform.localPosition.y, 0);
        }
        else
        {
            Icon.transform.localPosition = new Vector3(-260, 12, 0);

            SayInfo.transform.localPosition = new Vector3(48, SayInfo.transform.localPosition.y, 0);
        }
    }
}

public class DialogTips : MonoBehaviour
{
    public GameObject DialogDec;

    public GameObject FinishButton;

    public GameObject SkipButton;

    public GameObject DItem;

    public GameObject DialogPanel;

    private garravex.Npc mNpc;

    private int index;

    private List<DialogItem> dialogList = new List<DialogItem>(); 

    public void SetData(uint npc)
    {
        // index restarts at 0; the first line is shown at once and the rest start hidden.
        index = 0;

        mNpc = DicDataManager.GetInstance().dic_Npc[npc];
        
        // SayID holds say ids separated by GameFenHao, in playback order.
        string[] talks = mNpc.SayID.Split(AppConst.GameFenHao);

        foreach (var t in talks)
        {
            var tem = Util.AddCloneToTarget(DItem, DialogPanel);

            tem.SetActive(false);

            DialogItem dataitem = tem.GetComponent<DialogItem>();
            
            dataitem.SetData(uint.Parse(t));

            dialogList.Add(dataitem);
        }

        dialogList[index].gameObject.SetActive(true);

        // A single line has nothing to advance, so finish shows at once and the click handler is
        // detached; removing a handler that was never added has no effect.
        if (dialogList.Count == 1)
        {
            SkipButton.SetActive(false);

            DialogDec.SetActive(false);

            UIEventListener.Get(gameObject).onClick -= OnClickShowNextDialog;

            FinishButton.SetActive(true);
        }
        else
        {
            SkipButton.SetActive(true);

            DialogDec.SetActive(true);

            // Clicking the dialog body advances the conversation.
            UIEventListener.Get(gameObject).onClick += OnClickShowNextDialog;

            FinishButton.SetActive(false);
        }
        
    }

    public void OnCloseSelfCallBack()
    {
        // Dorp is an item id and a count separated by GameFenHao, granted when the dialog closes.
        if (mNpc.Dorp != null && mNpc.Dorp.Length > 0)
        {
            string[] _dorp = mNpc.Dorp.Split(AppConst.GameFenHao);

            ISingleton<ItemDataMgr>.Instance().GMGetItem(uint.Parse(_dorp[0]), int.Parse(_dorp[1]), true);
        }

        if (mNpc.DeleteNpc)
        {
            UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.DeleteNpc, 0);
        }

        // If the conversation opened over the battle window, that window is told to start the
        // battle.
        if ((UIManager.Instance.CurShowWnd.wndID == WindowID.BattleUI))
        {
            UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.StartBattle, 0);
        }

        // The fight prompt appears only for NPCs flagged IsBattle, and EnterBattle acts only on
        // OK.
        if (mNpc.IsBattle)
        {
            UIManager.Instance.ShowMessageBox("是否进入战斗", MessageBoxType.Cancle_OK, EnterBattle);
        }

        gameObject.SetActive(false);

        Destroy(gameObject);
    }

    private void EnterBattle(MessageBoxEvent mess)
    {
        if (mess == MessageBoxEvent.OK)
        {
            // The enemy comes from the Icon of the last say line; for example, a SayID with three
            // ids uses the third.
            garravex.Say _Say = DicDataManager.GetInstance().dic_Dialog[uint.Parse(mNpc.SayID.Split(AppConst.GameFenHao)[dialogList.Count - 1])];

            uint _Id = _Say.Icon;

            ISingleton<EnemyDataMgr>.Instance().SetEnemyListByTaiShou(_Id);

            ISingleton<BattleManager>.Instance().EnterBattleUI(BattleType.Common);

        }
    }

    /// <summary>
    /// Skip closes the same way finish does, so skipping still grants the drop and applies the
    /// NPC's outcomes.
    /// </summary>
    public void OnClickSkipButton()
    {
        OnCloseSelfCallBack();
    }

    public void OnClickFinishButton()
    {
        OnCloseSelfCallBack();
    }

    public void OnClickShowNextDialog(GameObject obj)
    {

         index++;

         if (index == dialogList.Count - 1)
         {
             DialogDec.SetActive(false);

             SkipButton.SetActive(false);

             UIEventListener.Get(gameObject).onClick -= OnClickShowNextDialog;

             FinishButton.SetActive(true);
        }
        
        // Keeps index inside dialogList.
        if (index < dialogList.Count)
        {
            dialogList[index].gameObject.SetActive(true);
        }
        
    }

}
