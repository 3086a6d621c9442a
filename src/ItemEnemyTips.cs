/*
 * Fills an enemy detail tip from the enemy config entry for ItemID: card art, profession icon,
 * four base stats, camp, terrain, catch and refine flags, formation, rarity, kill count, skill and
 * six drop slots. Clicking the card opens the illustrated tip for the same item.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemEnemyTips : ItemTipsBase
{
    public Image Profe;
    public Text HpText;
    public Text AtkText;
    public Text MpText;
    public Text SpText;
    public Text Rich;
    public Text Spirit;
    public Text Camp;
    public Text Terrain;
    public Text ZhuoYaoText;
    public Text LianYaoText;
    public Text Rare;
    public Text KillNum;
    public SkillItem skill;
    public ItemZhenXing Zhenxing;
    /// <summary>
    /// Must hold at least six entries; slot i shows Drop i+1.
    /// </summary>
    public EnemyDropItem[] DropList;
    public Image Card;

    public override void ShowSelfItemData()
    {
        base.ShowSelfItemData();

        // The click handler is bound before the config lookup, which throws for an ItemID not
        // found in dic_Enemy.
        UIEventListener.Get(Card.gameObject).onClick = OnShowIllstraTips;
        garravex.Enemy enemy = DicDataManager.GetInstance().dic_Enemy[ItemID];
        Card.sprite = ResourceManager.LoadSprite(enemy.card);
        // A profes of 0 hides the profession icon.
        Profe.gameObject.SetActive(enemy.profes != 0);
        if (enemy.profes != 0)
        {
            Profe.sprite = ResourceManager.LoadSprite(Util.GetProfeIconNameByType((ProfeType)enemy.profes));
        }
        HpText.text = enemy.BaseValue1.ToString();
        AtkText.text = enemy.BaseValue2.ToString();
        MpText.text = enemy.BaseValue3.ToString();
        SpText.text = enemy.BaseValue4.ToString();
        Rich.text = enemy.Rich.ToString();
        Spirit.text = enemy.Spirit.ToString();
        Camp.text = enemy.ShowTypeName;
        // Type 2 enemies show the name of the map trigger given by their SubType; all others show
        // 所有.
        Terrain.text = enemy.Type == 2 ? DicDataManager.GetInstance().dic_MapTrigger[enemy.SubType].Name : "所有";
        ZhuoYaoText.text = enemy.CanCatch ? "可以被捉" : "不可被捉";
        // Refining is allowed when the enemy ID has an entry in dic_Yao.
        if (DicDataManager.GetInstance().dic_Yao.ContainsKey(enemy.ID))
        {
            LianYaoText.text = "可以炼妖";
        }
        else
        {
            LianYaoText.text = "不可炼妖";
        }
        // Rare is also cast to Quality to color the rarity name.
        Zhenxing.SetData(enemy.Zhenxing, enemy.Rare);
        Rare.text = Util.SetTextColor(DicDataManager.GetInstance().dic_TriggerRare[enemy.Rare].Name, (Quality)enemy.Rare);
        KillNum.text = EnemyDataMgr.Instance().GetKillNumByID(ItemID).ToString();
        skill.SetData(enemy.Skill, 0, 0);
        DropList[0].SetData(enemy.Drop1, 0);
        DropList[1].SetData(enemy.Drop2, 1);
        DropList[2].SetData(enemy.Drop3, 2);
        DropList[3].SetData(enemy.Drop4, 3);
        DropList[4].SetData(enemy.Drop5, 4);
        DropList[5].SetData(enemy.Drop6, 5);
    }

    /// <summary>
    /// Deactivates first so the tip disappears at once; Destroy takes effect later in the frame.
    /// </summary>
    public void OnClickCloseButton()
    {
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    public override void CloseItemTips()
    {
        
    }

    /// <summary>
    /// Uses the base class's ItemData Type and ID.
    /// </summary>
    public void OnShowIllstraTips(GameObject obj)
    {
        TipsManager.GetInstance().LoadItemShowIlluStraTips(ItemData.Type, ItemData.ID);
    }
}
