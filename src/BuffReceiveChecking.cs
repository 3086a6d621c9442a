/*
 * Sits on a combatant next to its BaseAction and applies buffs aimed at that combatant. While
 * enabled, it listens for "ARMY_TO_ENEMY_BUFF", keeps only buffs whose toAction is its own action,
 * and then handles each by type. Some types change HP or MP at once, some trigger an action or UI
 * message, and timed ones enter BuffList with an end callback. Every tenth unpaused frame,
 * BuffListCheck ends expired buffs through those callbacks, which undo the stat or flag, hide the
 * effect and remove the entry. Each add or remove redraws the icon row. Init must run before buffs
 * arrive, because it sets MyAction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using garravex;
using DG.Tweening;
using UnityEngine.UI;

public class BuffReceiveChecking : MonoBehaviour
{
    /// <summary>
    /// Slot i shows the icon of BuffList[i]; slots beyond the list are hidden, and buffs beyond the
    /// slot count get no icon.
    /// </summary>
    public Image[] BuffListIcons;
    public Image[] ClearBuffListIcons;

    /// <summary>
    /// Set by Init from the BaseAction on the same GameObject. Every handler uses it, so it is null
    /// until Init runs.
    /// </summary>
    private BaseAction MyAction;

    /// <summary>
    /// Kept so that a new shake starts only when none is playing, which prevents shakes from
    /// stacking on rapid hits.
    /// </summary>
    private Tweener shake;

    [HideInInspector]
    public List<BuffData> BuffList = new List<BuffData>();
    [HideInInspector]
    public ExistEffect EffectList = new ExistEffect();

    /// <summary>
    /// BuffClear runs first because it does not need MyAction. ShowClearBuffListIcons calls
    /// MyAction, so it must follow the GetComponent line.
    /// </summary>
    public void Init()
    {
        BuffClear();
        MyAction = GetComponent<BaseAction>();
        ShowBuffListIcons();
        ShowClearBuffListIcons();
    }


    /// <summary>
    /// For each id in MyAction.GetClearBuffList, loads the matching icon through GetBuffIconByType
    /// and puts the fixed BuffIcon201 sprite on the child named Image. With two ids and four slots,
    /// slots 0 and 1 are shown and slots 2 and 3 are hidden.
    /// </summary>
    public void ShowClearBuffListIcons()
    {
        List<uint> clearBuffList = MyAction.GetClearBuffList();
        for (int i = 0; i < ClearBuffListIcons.Length; i++)
        {
            if (clearBuffList.Count > i)
            {
                ClearBuffListIcons[i].sprite = ResourceManager.LoadSprite(ISingleton<BuffDataMgr>.Instance().GetBuffIconByType(clearBuffList[i])); ;
                ClearBuffListIcons[i].transform.FindChild("Image").GetComponent<Image>().sprite = ResourceManager.LoadSprite("BuffIcon201");
                ClearBuffListIcons[i].gameObject.SetActive(true);
            }
            else
            {
                ClearBuffListIcons[i].gameObject.SetActive(false);
            }
        }
    }

    void ShowBuffListIcons()
    {
        for (int i = 0; i < BuffListIcons.Length; i++)
        {
            if (BuffList.Count > i)
            {
                // A null entry hides its slot instead of leaving an old sprite visible.
                if (BuffList[i] != null)
                {
                    BuffListIcons[i].sprite = ResourceManager.LoadSprite(BuffList[i].BuffIcon);
                    BuffListIcons[i].gameObject.SetActive(true);
                }
                else
                {
                    BuffListIcons[i].gameObject.SetActive(false);
                }
            }
            else
            {
                BuffListIcons[i].gameObject.SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        // Subscribes only while enabled, and every instance receives every buff event, so the
        // filtering happens in GetBuffData.
        ISingleton<EventsMgr>.Instance().AttachEvent("ARMY_TO_ENEMY_BUFF", GetBuffData);
    }

    void OnDisable()
    {
        ISingleton<EventsMgr>.Instance().DetachEvent("ARMY_TO_ENEMY_BUFF", GetBuffData);
    }

    void OnDestroy()
    {
        // Destroys the effect objects this component created, rather than only hiding them.
        EffectList.Clear();
    }


    void Update()
    {
        if (!ISingleton<BattleManager>.Instance().IsPause)
        {
            // Expiry is checked only on frames 10, 20, 30 and so on, so a buff can outlive its
            // time by up to nine frames. Nothing expires while the battle is paused.
            if (Time.frameCount % 10 == 0)
            {
                BuffListCheck();
            }
        }
    }

    private void BuffListCheck()
    {
        // Runs backwards because each end callback removes its entry from BuffList, and a forward
        // loop would then skip the next buff. A buff ends once BattleTime is below StartTime minus
        // ContinueTime; for example, StartTime 60 and ContinueTime 5 end it when BattleTime is
        // below 55.
        for (int i = BuffList.Count - 1; i >= 0; i--)
        {
            if (ISingleton<BattleManager>.Instance().BattleTime < BuffList[i].StartTime - BuffList[i].ContinueTime)
            {
                BuffList[i].BuffEndCallBack(BuffList[i]);
            }
        }
    }

    /// <summary>
    /// 解决由于HP变化瞬间，BUFF处理晚一下产生的BUG
    /// </summary>
    public void ChangeHpCheckBuff()
    {
        // Ends the first active SpBuff1 right away through its end path, which restores Sp, hides
        // the effect and removes the buff, without waiting for the next expiry check.
        BuffData data = GetBuffByType(EBuffType.SpBuff1);
        if (data != null)
        {
            OnDelayChangeSpCallBack(data);
        }
    }

    public virtual void GetBuffData(object obj)
    {
        // The explicit cast throws InvalidCastException if the event carries anything other than a
        // BuffData.
        BuffData data = (BuffData)obj;
        if (data.toAction == MyAction)
        {
            OnReceiveBuff(data);
        }
    }

    /// <summary>
    /// Applies instant HP buffs; types other than HpBuff and ValueBuff pass through with no effect.
    /// For HpBuff, an active NoAddHp buff forces the heal down to 1.
    /// </summary>
    public void OnChangeHp(BuffData data)
    {
        float value = data.BuffValue;
        if (data.Type == EBuffType.HpBuff)
        {
            BuffData bufData = GetBuffByType(EBuffType.NoAddHp);
            if (bufData != null)
            {
                value = 1;
            }
            MyAction.OnChangeHp(value, false);
        }
        else if (data.Type == EBuffType.ValueBuff)
        {
            string str  = data.toAction.name + "：接受的buff 最初伤害：{0},防御：{1},护盾：{2} ,最终伤害：{3}";
            float defense = 0;
            float shield = 0;

            // Defense is a percentage cut clamped at zero: 200 damage with defense 25 becomes 200
            // - 0.25 * 200 = 150, and a defense above 100 gives 0.
            BuffData de = GetBuffByType(EBuffType.DefenseBuff);
            if (de != null)
            {
                defense = de.BuffValue;
                value = value - (defense / 100 * value);
                if (value < 0)
                {
                    value = 0;
                }
            }

            // While the shield value is positive, it absorbs the whole hit, even a larger one. For
            // example, shield 100 against 150 damage drops to -50, is clamped to 0 and ended
            // through OnCommonDelayBuffCallBack, and the damage becomes 0.
            BuffData sh = GetBuffByType(EBuffType.ShieldBuff);
            if (sh != null)
            {
                shield = sh.BuffValue;
                if (shield > 0)
                {
                    sh.BuffValue -= value;
                    if (sh.BuffValue < 0)
                    {
                        sh.BuffValue = 0;
                        OnCommonDelayBuffCallBack(sh);
                    }
                    value = 0;
                }
            }

            BuffData cb = GetBuffByType(EBuffType.CounterattackBuff);
            // Builds a BuffAction with this action and the incoming data only when the receiver
            // has a CounterattackBuff and the attacker does not. The attacker must carry a
            // BuffReceiveChecking, or the second GetComponent result is null and the call throws.
            if (cb != null && data.fromAction.GetComponent<BuffReceiveChecking>().GetBuffByType(EBuffType.CounterattackBuff) == null)
            {
                new BuffAction(MyAction, data);
            }

            // Logs the original BuffValue next to the defense, the shield before absorption and
            // the final damage, which is then applied as a negative HP change.
            Util.LogYangFormat(str, new object[] { data.BuffValue, defense, shield, value });
            MyAction.OnChangeHp(-value, data.IsCrit);
        }
    }

    private void OnChangeATK(BuffData data)
    {
        // Reloads BuffBaseValue before scaling so a repeated application does not compound.
        // Without this, a base of 20 scaled to 30 would be rescaled from 30, and a DecBuff would
        // flip sign again.
        data.BuffValue = data.BuffBaseValue;
        data.BuffValue = ISingleton<BuffDataMgr>.Instance().GetBuffValueByType(data);
        MyAction.OnChangeAtk(data.BuffValue);
    }

    public void OnDelayChangeATK(BuffData data)
    {
        AddBuff(data);
        OnChangeATK(data);
    }

    /// <summary>
    /// Undoes the attack change through OnResumAtk, then hides the effect and drops the buff;
    /// CheckBuffRepace and BuffListCheck reach it through BuffEndCallBack.
    /// </summary>
    public void OnDelayChangeATKCallBack(BuffData data)
    {
        MyAction.OnResumAtk();
        OnHideBuffEffect(data.BuffEffectPrefab_);
        RemoveBuff(data);
    }

    private void OnChangeMp(BuffData data)
    {
        // Uses the raw BuffValue with no scaling, and the buff is not kept in BuffList.
        MyAction.OnChangeMp(data.BuffValue);
    }

    /// <summary>
    /// Makes no stat change; the buff's presence in BuffList is what OnChangeHp checks for defense,
    /// shield, counterattack and NoAddHp.
    /// </summary>
    public void OnCommonDelayBuff(BuffData data)
    {
        AddBuff(data);
    }

    public void OnCommonDelayBuffCallBack(BuffData data)
    {
        OnHideBuffEffect(data.BuffEffectPrefab_);
        RemoveBuff(data);
    }

    private void OnChangeSp(BuffData data)
    {
        // Like OnChangeATK, resets from BuffBaseValue before scaling so repeated applications
        // start from the same base.
        data.BuffValue = data.BuffBaseValue;
        data.BuffValue = ISingleton<BuffDataMgr>.Instance().GetBuffValueByType(data);
        MyAction.OnChangeSp(data.BuffValue);
    }

    public void OnDelayChangeSp(BuffData data)
    {
        AddBuff(data);
        OnChangeSp(data);
    }

    private void OnDelayChangeSpCallBack(BuffData data)
    {
        MyAction.OnResumSp();
        OnHideBuffEffect(data.BuffEffectPrefab_);
        RemoveBuff(data);
    }

    /// <summary>
    /// Pairs with the callback below: the flag stays false for as long as the buff is in BuffList.
    /// </summary>
    public void OnDelayNoCanUseSkill(BuffData data)
    {
        AddBuff(data);
        MyAction.IsCanUseSkill = false;
    }

    public void OnDelayNoCanUseSkillCallBack(BuffData data)
    {
        MyAction.IsCanUseSkill = true;
        OnHideBuffEffect(data.BuffEffectPrefab_);
        RemoveBuff(data);
    }

    /// <summary>
    /// Sets IsSneerBuff for the life of the buff; the matching callback clears it.
    /// </summary>
    public void OnDelaySneerSkill(BuffData data)
    {
        AddBuff(data);
        MyAction.IsSneerBuff = true;
    }

    public void OnDelaySneerSkillCallBack(BuffData data)
    {
        MyAction.IsSneerBuff = false;
        OnHideBuffEffect(data.BuffEffectPrefab_);
        RemoveBuff(data);
    }

    /// <summary>
    /// Sets IsConfusionBuff for the life of the buff; the matching callback clears it.
    /// </summary>
    public void OnDelayConfusionSkill(BuffData data)
    {
        AddBuff(data);
        MyAction.IsConfusionBuff = true;
    }

    public void OnDelayConfusionSkillCallBack(BuffData data)
    {
        MyAction.IsConfusionBuff = false;
        OnHideBuffEffect(data.BuffEffectPrefab_);
        RemoveBuff(data);
    }

    private void OnReceiveBuff(BuffData data)
    {
        // 防治强制阵型消失
        if (MyAction.CheckISFormationClean((uint)data.Type, (uint)data.SubType))
        {
            return;
        }

        // A buff rejected by either check on MyAction is dropped before any timestamp or effect.
        if (MyAction.CheckIsBaseClean(data.ID, (uint)data.Type, (uint)data.SubType))
        {
            return;
        }

        // Stamps the receive time that BuffListCheck later compares against ContinueTime.
        data.StartTime = ISingleton<BattleManager>.Instance().BattleTime;

        switch (data.Type)
        {
            case EBuffType.BrokenArray:
                MyAction.OnZhenXingDisable();
                // Tells BattleUI which side lost its formation.
                UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.BreakZhenXing, MyAction.mActionType);
                break;
            case EBuffType.ValueBuff:
                OnPlayBuffEffect(data.BuffEffectPrefab_);
                OnChangeHp(data);
                break;
            case EBuffType.HpBuff:
                StartCoroutine(PlayeHuiXueBuffEffect(data.BuffEffectPrefab_));
                OnChangeHp(data);
                break;
            case EBuffType.ATKBuff:
                // The end callback is set before CheckBuffRepace and the add, so the buff can be
                // ended as soon as it is in the list. Running CheckBuffRepace before AddBuff means
                // only buffs that were already present can be ended.
                data.BuffEndCallBack = OnDelayChangeATKCallBack;
                CheckBuffRepace(data);
                OnPlayBuffEffect(data.BuffEffectPrefab_);
                OnDelayChangeATK(data);
                break;
            case EBuffType.ReviveBuff:
                MyAction.ActionOnRevive();
                break;
            case EBuffType.MpBuff:
                OnChangeMp(data);
                break;
            case EBuffType.SpBuff:
            case EBuffType.SpBuff1:
            case EBuffType.SpBuff2:
                data.BuffEndCallBack = OnDelayChangeSpCallBack;
                CheckBuffRepace(data);
                OnPlayBuffEffect(data.BuffEffectPrefab_);
                OnDelayChangeSp(data);
                break;
            case EBuffType.DefenseBuff:
            case EBuffType.ShieldBuff:
            case EBuffType.CounterattackBuff:
            case EBuffType.NoAddHp:
                data.BuffEndCallBack = OnCommonDelayBuffCallBack;
                CheckBuffRepace(data);
                OnPlayBuffEffect(data.BuffEffectPrefab_);
                OnCommonDelayBuff(data);
                break;
            case EBuffType.RunAway:
                MyAction.ActionOnRunAway();
                break;
            case EBuffType.GetZhuoYao:
                // The success chance comes from the HP bar fill (0 to 1) times 100.
                // Random.Range(0, 100) gives 0 to 99, so a success of 30 wins on 30 of the 100
                // values.
                int success = DicDataManager.GetInstance().GetZhuoYaoSuccess(MyAction.HpImage.fillAmount * 100);
                uint enemyID = MyAction.actionProp.GetID();
                Enemy e = DicDataManager.GetInstance().dic_Enemy[enemyID];
                Debug.LogError("捉妖成功率 " + success);
                int ram = Random.Range(0, 100);
                if (ram < success)
                {
                    // A catchable enemy is granted as an item with its own id. Otherwise the
                    // player gets an optional drop plus Soul and Coin, each the enemy value times
                    // the level-table factor, truncated to int. Both paths end with
                    // ActionOnRunAway.
                    if (e.CanCatch)
                    {
                        ISingleton<ItemDataMgr>.Instance().GMGetItem(enemyID, 1, true);
                    }
                    else
                    {
                        EnemyLevel list = DicDataManager.GetInstance().dic_EnemyLevel[MyAction.actionProp.GetLevel()];
                        float soul = e.Spirit * list.Spirit;
                        float coin = e.Rich * list.Rich;
                        DropItem dr = Util.GetDropItem(e);
                        if (dr != null)
                        {
                            ISingleton<ItemDataMgr>.Instance().GMGetItem(dr.id, dr.num, true);
                        }
                        ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Soul, (int)soul, null, false);
                        ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, (int)coin, null, false);
                    }
                    MyAction.ActionOnRunAway();
                }
                else
                {
                    ISingleton<CommonTip>.Instance().ShowTip("捉妖失败", TipType.PopTip, 1.5f);
                }
                break;
			case EBuffType.LeaveGame:
				ISingleton<CommonTip>.Instance().ShowTip("离开游戏", TipType.PopTip, 1.5f);
				// A leaving Army unit reports battle failure, and any other unit reports success.
				if (MyAction.mActionType == ActionType.Army)
				{
					UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.BattleFail, null);
				}
				else
				{
					UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.BattleSuccess, null);
				}
                break;
            case EBuffType.SneerBuff:
                data.BuffEndCallBack = OnDelaySneerSkillCallBack;
                CheckBuffRepace(data);
                OnPlayBuffEffect(data.BuffEffectPrefab_);
                OnDelaySneerSkill(data);
                break;
            case EBuffType.NoCanUseSkill:
                data.BuffEndCallBack = OnDelayNoCanUseSkillCallBack;
                CheckBuffRepace(data);
                OnPlayBuffEffect(data.BuffEffectPrefab_);
                OnDelayNoCanUseSkill(data);
                break;
            case EBuffType.Confusion:
                data.BuffEndCallBack = OnDelayConfusionSkillCallBack;
                CheckBuffRepace(data);
                OnPlayBuffEffect(data.BuffEffectPrefab_);
                OnDelayConfusionSkill(data);
                break;
        }

        
    }

    private void OnPlayBuffEffect(string effect)
    {
        // An empty name does nothing, not even the shake.
        if (effect.Equals(string.Empty))
        {
            return;
        }

        // The shake runs only when isAuto is false. A new tween replaces the stored one only once
        // the old one has stopped.
        if (!MyAction.isAuto)
        {
            if (shake == null)
            {
                shake = transform.DOShakePosition(0.5f, new Vector3(10, 10, 0), 10, 90, false, true);
            }
            else if (!shake.IsPlaying())
            {
                shake = transform.DOShakePosition(0.5f, new Vector3(10, 10, 0), 10, 90, false, true);
            }
        }

        // Effects are reused by object name, so the name assignment below is what lets later
        // lookups find this object. New ones are loaded from assetbundle/Effect and placed at
        // local (40,0,0) under this transform.
        GameObject obj = EffectList.GetEffectByName(effect);
        if (obj == null)
        {
            obj = ResourceManager.GetInstance().LoadEffect("assetbundle/Effect/" + effect, effect, true);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = new Vector3(40, 0, 0);
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            obj.name = effect;
            EffectList.AddEffect(obj);
        }
        else
        {
            // Toggling a reused effect off and on makes its enable cycle run again.
            obj.SetActive(false);
            obj.SetActive(true);
        }
    }

    /// <summary>
    /// 治疗特效需要1秒钟
    /// </summary>
    /// <param name="effect"></param>
    /// <returns></returns>
    IEnumerator PlayeHuiXueBuffEffect(string effect)
    {
        if (effect.Equals(string.Empty))
        {
            yield break;
        }

        // This lighter shake runs every time, whatever isAuto is, and is not stored in shake.
        transform.DOShakePosition(0.5f, new Vector3(2, 2, 0), 10, 90, false, true);

        GameObject obj = EffectList.GetEffectByName(effect);
        if (obj == null)
        {
            obj = ResourceManager.GetInstance().LoadEffect("assetbundle/Effect/" + effect, effect, true);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = new Vector3(40, 0, 0);
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            obj.name = effect;
            EffectList.AddEffect(obj);
        }
        else
        {
            obj.SetActive(false);
            obj.SetActive(true);
        }

        // Hides the heal effect one second after it starts; the object stays in EffectList for
        // reuse.
        yield return new WaitForSeconds(1);
        obj.SetActive(false);

    }

    public void OnHideBuffEffect(string effect)
    {
        // Only hides the effect, so the object remains available by name for the next buff.
        GameObject obj = EffectList.GetEffectByName(effect);
        if (obj != null)
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// 检查Buff替代效果
    /// </summary>
    /// <param name="data"></param>
    private void CheckBuffRepace(BuffData data)
    {
        // With no active buffs there is nothing to end, which also skips the table lookup.
        if (BuffList.Count == 0)
        {
            return;
        }

        Buff buff = DicDataManager.GetInstance().GetBuffDataByID(data.ID);
        // EnExist lists buff type numbers separated by AppConst.GameJingHao. The loop stops at the
        // first empty piece, so an empty EnExist ends nothing, and a non-numeric piece makes
        // int.Parse throw.
        string[] ExistIds = buff.EnExist.Split(AppConst.GameJingHao);
        for (int i = 0; i < ExistIds.Length; i++)
        {
            if(ExistIds[i].Equals(string.Empty))
            {
                break;
            }
            BuffData temp = GetBuffByType((EBuffType)(int.Parse(ExistIds[i])));
            if (temp != null)
            {
                // Only the first active buff of each listed type is ended, through its own end
                // callback.
                temp.BuffEndCallBack(temp);
            }
        }
    }

    #region Buff相关
    public bool IsContains(BuffData data)
    {
        if (BuffList.Contains(data))
        {
            return true;
        }
        return false;
    }

    public void AddBuff(BuffData data)
    {
        // Adding an object already in the list is ignored, so the same BuffData never takes two
        // icon slots.
        if (!IsContains(data))
        {
            BuffList.Add(data);
            ShowBuffListIcons();
        }
    }

    public void RemoveBuff(BuffData data)
    {
        if (IsContains(data))
        {
            BuffList.Remove(data);
            ShowBuffListIcons();
        }
    }

    /// <summary>
    /// Empties the list without calling any BuffEndCallBack, so the stat and flag undo steps in
    /// those callbacks do not run.
    /// </summary>
    public void BuffClear()
    {
        BuffList.Clear();
        EffectList.Hide();
        ShowBuffListIcons();
    }


    public void BuffClearNoHit()
    {
        // Same as BuffClear, except that effects whose names contain "hit_" stay visible.
        BuffList.Clear();
        EffectList.HideEffectNoHit();
        ShowBuffListIcons();
    }

    public bool IsExistBuffByType(EBuffType type)
    {
        for (int i = 0; i < BuffList.Count; i++)
        {
            if (BuffList[i].Type == type)
            {
               return true;
            }
        }
        return false;
    }

    public BuffData GetBuffByType(EBuffType type)
    {
        // Returns the earliest-added buff of the type, or null when none is active.
        for (int i = 0; i < BuffList.Count; i++)
        {
            if (BuffList[i].Type == type)
            {
                return BuffList[i];
            }
        }
        return null;
    }

    public void RemovBuffsByType(EBuffType type)
    {
        // Iterates backwards because RemoveBuff shrinks the list. Unlike the end callbacks, it
        // does not restore stats or hide effects.
        for (int i = BuffList.Count - 1; i >= 0; i--)
        {
            if (BuffList[i].Type == type)
            {
                RemoveBuff(BuffList[i]);
            }
        }
    }
    #endregion
}
