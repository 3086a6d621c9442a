/*
 * One enemy slot on the expedition screen. It parses its enemy string, shows the enemy icon and
 * quality frame, and compares its Index with ExpeditionMgr.CurEnemy. Only the current slot is
 * clickable, starting an expedition battle with the parsed enemy list. Earlier slots show the
 * defeated icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpeditionEnemyItem : MonoBehaviour
{
    [SerializeField]
    private Image EnemyIcon;

    [SerializeField]
    private Image EnemyQuality;

    [SerializeField]
    private Text LevelText;

    [SerializeField]
    private GameObject CurBattle;

    private int curLevel;

    private int curEnmey;

    private string[] enemyList;
    
    public void SetData(string enemys,int Index)
    {
        curLevel = ISingleton<ExpeditionMgr>.Instance().CurLevel;
        
        curEnmey = ISingleton<ExpeditionMgr>.Instance().CurEnemy;

        LevelText.text = curLevel.ToString();

        // The string is split on GameFenHao, and its third field is the Enemy table key; the whole
        // array is later handed to EnemyDataMgr.
        enemyList = enemys.Split(AppConst.GameFenHao);

        string icon = null;

        string quality = null;

        garravex.Enemy _enemy = DicDataManager.GetInstance().dic_Enemy[uint.Parse(enemyList[2])];

        // The icon comes from the Item table entry whose key is the enemy's ID.
        icon =DicDataManager.GetInstance().dic_Item[_enemy.ID].Icon;

        quality = Util.GetQualityFrame(_enemy.Rare);

        // The click handler is assigned, not added, so refreshing a slot never stacks handlers.
        if (Index == curEnmey)
        {
            UIEventListener.Get(gameObject).onClick = StartBattle;
            CurBattle.SetActive(true);
        }
        else
        {
            UIEventListener.Get(gameObject).onClick = null;
            CurBattle.SetActive(false);
        }

        // For example, with CurEnemy 2, slots 0 and 1 show Role_dead, slot 2 is clickable, and
        // later slots show their own icons; the quality frame is shown in every case.
        if (Index >= curEnmey)
        {
            EnemyIcon.sprite = ResourceManager.LoadSprite(icon);

            EnemyQuality.sprite = ResourceManager.LoadSprite(quality);
        }
        else
        {
            EnemyIcon.sprite = ResourceManager.LoadSprite("Role_dead");

            EnemyQuality.sprite = ResourceManager.LoadSprite(quality);
        }

    }

    private void StartBattle(GameObject obj)
    {
        ISingleton<EnemyDataMgr>.Instance().SetEnemyListByExpedition(curLevel, enemyList);

        ISingleton<BattleManager>.Instance().EnterBattleUI(BattleType.Expedition);
    }
}
