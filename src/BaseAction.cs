/*
 * Runs one battle unit on screen. Init copies a BaseProp's stats into public fields and UI images.
 * UpdateSpSlider fills a speed gauge each frame and queues the unit with BattleManager as a waiter
 * once it is full. An attack moves through StartAttackQianYao, StartAttackSelect, StartAttackZhong
 * and StartAttackHouYao to AttckFinish, which frees the gauge. Damage is built as BuffAction
 * objects that raise events, while HP, mana and speed changes go through OnChangeHp, OnChangeMp
 * and OnChangeSp, clamped against prop values divided by one plus the zhenxing fractions that
 * OnZhenXingDisable sets.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using garravex;
using ATFrame.Main;
using DG.Tweening;

/// <summary>
/// 战斗单元的基础类
/// </summary>
public class BaseAction : MonoBehaviour
{
    /// <summary>
    /// Bonus fractions per stat; GetNewValue divides a prop value by (1 + fraction) to get the
    /// ceiling or reset value, so 0 leaves prop values unchanged.
    /// </summary>
    protected float zhenxing_atk = 0.0f;
    protected float zhenxing_hp = 0.0f;
    protected float zhenxing_mp = 0.0f;
    protected float zhenxing_sp = 0.0f;
    protected uint zhenxing_id = 0;
    protected int zhengxing_qua = 0;
    public  float DecDamage;
    public  float Atk;
    public  float Hp;
    public  float Mp;
    public  float Sp;
    public  uint Skill1;
    public  uint Skill2;
    public  uint Skill3;
    /// <summary>
    /// Mana charged by SkillAttackWait for the matching skill slot; Init does not set these.
    /// </summary>
    public  int Cost1;
    public  int Cost2;
    public  int Cost3;
    /// <summary>
    /// Seconds the gauge needs to go from 0 to 1, always SpBaseTime / Sp, so Sp 100 gives 4
    /// seconds; recomputed wherever Sp changes.
    /// </summary>
    private float mTime = 0;
    /// <summary>
    /// Gauge fill in [0,1]; reaching 1 queues the unit, and AttckFinish or the auto paths in the
    /// attack coroutines set it back to 0.
    /// </summary>
    private float SpAmount = 0;
    private float SpBaseTime = 400f;
    /// <summary>
    /// Crit chance as a fraction, compared against a 0..99 roll times 100 in BuffAction.
    /// </summary>
    public  float Cirt = 0.2f;
    public  Image SpImage;
    public  Image HpImage;
    public  Image MpImage;
    public  Image Icon;
    public  Image Quality;
    public  Image ActionProfeImage;
    public  Text  Name;
    public  Text  Level;
    public  Image SlectAttackTarget;
    public ActionType mActionType = ActionType.Army;

    public ActionSubType mActionSubType = ActionSubType.DUN;

    protected StatusType mStatus;
    
    /// <summary>
    /// While true the gauge stops filling, normal attacks skip the attack effect and the attack
    /// coroutines skip the HOUYAO step.
    /// </summary>
    public bool isAuto = false;
    public bool IsCanUseSkill = true;
    public BaseProp actionProp;
    public bool IsSkillAttack = false;
    public uint UseSkillID;
    public int  Postion;

    public bool IsDeath = false;

    protected BaseAction AttackTarget;

    public bool IsSneerBuff = false;
    public bool IsConfusionBuff = false;
    public ExistEffect EffectList = new ExistEffect();
    /// <summary>
    /// Pool of floating text objects; an inactive entry is treated as free.
    /// </summary>
    public UIShowText[] PiaoZiList;
    private BattleBloodUI bloodUI;
    /// <summary>
    /// When true, AttckFinish removes the unit from the waiter list and empties the gauge;
    /// AutoBattleChange clears it so the next finish keeps both, and AttckFinish then sets it back.
    /// </summary>
    protected bool resetSpeed = true;

    #region Init

    /// <summary>
    /// Must run before the unit fights. HP and MP are scaled by the prop's percent fields so a unit
    /// can start wounded: GetHP 1000 with HpPercent 0.5 gives Hp 500 and a half-filled bar. It also
    /// derives mTime from Sp, loads sprites, and clears death, buff flags, the gauge and all
    /// zhenxing fractions. An Sp of 0 would make mTime infinite and the gauge would never fill.
    /// </summary>
    public virtual void Init(BattleBloodUI blood,BaseProp prop,uint zhengxing,int zxqua)
    {
        bloodUI = blood;
        resetSpeed = true;
        zhenxing_id = zhengxing;

        zhengxing_qua = zxqua;
        Atk = prop.GetAtk();
        Hp = prop.GetHP() * prop.HpPercent;
        Mp = prop.GetMp() * prop.MpPercent;

        Sp = prop.GetSp();
        DecDamage = prop.GetDecDamage();
        Cirt = prop.GetCirt();

        mTime = SpBaseTime / Sp;
        mStatus = StatusType.IDLE;
        isAuto = false;
        actionProp = prop;
        Skill1 = prop.GetSkill1();
        Skill2 = prop.GetSkill2();
        // Only Skill1 and Skill2 come from the prop; Skill3 is cleared.
        Skill3 = 0;

        Postion = prop.GetPostion();
        mActionSubType = (ActionSubType)prop.GetSubType();
        mActionType = (ActionType)prop.GetType();
        Name.text = prop.GetName();
        Icon.sprite = ResourceManager.LoadSprite(prop.GetIcon());
        Quality.sprite = ResourceManager.LoadSprite(Util.GetQualityFrame(prop.GetQuality()));
        // The same subtype number is read both as ActionSubType and as ProfeType.
        ActionProfeImage.sprite = ResourceManager.LoadSprite(Util.GetProfeIconNameByType((ProfeType)prop.GetSubType()));
        Level.text = prop.GetLevel().ToString();
        IsDeath = false;

        SpAmount = 0;

        SpImage.fillAmount = 0;

        HpImage.fillAmount = prop.HpPercent;
        MpImage.fillAmount = prop.MpPercent;
        IsCanUseSkill = true;
        IsSneerBuff = false;
        IsConfusionBuff = false;
        AttackTarget = null;
        EffectList.Hide();

        zhenxing_hp = 0.0f;
        zhenxing_atk = 0.0f;
        zhenxing_mp = 0.0f;
        zhenxing_sp = 0.0f;
    }

    /// <summary>
    /// Returns arrt / (1 + mult); 1200 with mult 0.2 gives 1000. The /= only changes the local
    /// parameter.
    /// </summary>
    private float GetNewValue(float arrt,float mult)
    {
        return arrt /= (1+ mult);
    }
    #endregion
    
    #region 战斗结束设置原始数据
    /// <summary>
    /// Strips the zhenxing bonus from the live stats and then sets zhenxing_id to 0, so a second
    /// call does nothing. The fractions stay stored, so later clamps in OnChangeHp and OnChangeMp
    /// and the OnResum methods use prop value / (1 + fraction) as their limit.
    /// </summary>
    public void OnZhenXingDisable()
    {
        if(zhenxing_id> 0)
        {
            // Each attribute value is read as a percent and turned into a fraction, so 20 becomes
            // 0.2.
            zhenxing_hp = Util.GetInfoByZhenXing(zhenxing_id,Postion,zhengxing_qua).GetAttrValueByID(1101) * 0.01f;
            zhenxing_atk = Util.GetInfoByZhenXing(zhenxing_id,Postion,zhengxing_qua).GetAttrValueByID(1102) * 0.01f;
            zhenxing_mp =  Util.GetInfoByZhenXing(zhenxing_id,Postion,zhengxing_qua).GetAttrValueByID(1103) * 0.01f;
            zhenxing_sp = Util.GetInfoByZhenXing(zhenxing_id,Postion,zhengxing_qua).GetAttrValueByID(1104) * 0.01f;

            DecDamage = 0;
            Cirt = 0.2f;
            // Reports the HP removed before Hp shrinks: Hp 1200 with fraction 0.2 becomes 1000, so
            // the side total drops by 200.
            ISingleton<BattleManager>.Instance().ChangeTotalHp(mActionType,-(Hp - Hp / (zhenxing_hp+1)));
            
            Hp = Hp / (zhenxing_hp + 1);
            Mp = Mp / (zhenxing_mp + 1);

            // Any buff on Atk is kept as a ratio of the prop value and reapplied to the reduced
            // base: prop 100, Atk 130 and fraction 0.25 give ratio 0.3, base 80 and new Atk 104.
            float oldatk = actionProp.GetAtk();
            float basicAtk = (Atk - oldatk) / oldatk;
            oldatk /= (zhenxing_atk + 1);
            Atk = oldatk * (1 + basicAtk);

            // Same ratio method for speed, then mTime is refreshed so the gauge runs at the new
            // rate.
            float oldsp = actionProp.GetSp();
            float basicSp = (Sp - oldsp) / oldsp;
            oldsp /= (zhenxing_sp + 1);
            Sp = oldsp * (1 + basicSp);
         
            mTime = SpBaseTime / Sp;
            zhenxing_id = 0;
            GetComponent<BuffReceiveChecking>().ShowClearBuffListIcons();
        }
    }
    #endregion
    /// <summary>
    /// Also reached from OnChangeHp when Hp hits 0. It clears flags and buffs and shows the dead
    /// sprite; UpdateSpSlider stops filling while IsDeath is set.
    /// </summary>
    public virtual void ActioOnDeath()
    {
        IsConfusionBuff = false;
        IsSneerBuff = false;
        IsCanUseSkill = true;
        IsDeath = true;
        isAuto = false;
        resetSpeed = true;
        Icon.sprite = ResourceManager.LoadSprite("Role_dead");
        GetComponent<BuffReceiveChecking>().BuffClearNoHit();
        EffectList.Hide();
    }

    /// <summary>
    /// Resets Atk and Sp to prop values without the zhenxing fraction, dropping any buffed values;
    /// Hp is left as it is.
    /// </summary>
    public void ActionOnRevive()
    {
        IsDeath = false;
        OnResumAtk();
        OnResumSp();
        Icon.sprite = ResourceManager.LoadSprite(actionProp.GetIcon());
    }

    /// <summary>
    /// Ends the current attack, hides the unit and removes it from BattleManager's enemyActionList.
    /// If Util.ZhenXingFade holds for the living enemies and this unit had a zhenxing, the enemy
    /// side's zhenxing is disabled first. If Util.GameOver then holds for the remaining enemies,
    /// BattleUI is told the battle was won.
    /// </summary>
    public void ActionOnRunAway()
    {
        AttckFinish();
        IsDeath = true;
        gameObject.SetActive(false);
        var list = ISingleton<BattleManager>.Instance().enemyActionList;
        if (Util.ZhenXingFade(list.GetNoDeadList()) && zhenxing_id > 0)
        {
            ISingleton<BattleManager>.Instance().OnBattleZhenXingDisable(ActionType.Enemy);
        }
        Util.RemoveBattleAction(list, this);
        UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.HideSkillName,UseSkillID);

        if(Util.GameOver(ISingleton<BattleManager>.Instance().enemyActionList.GetNoDeadList()))
        {
            UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.BattleSuccess,null);
        }
    }

    /// <summary>
    /// Meant to be called every frame, since it uses Time.deltaTime: each call adds deltaTime /
    /// mTime, so with mTime 4 at 60 fps it adds about 0.0042. The gauge stays still while isAuto or
    /// IsDeath is set.
    /// </summary>
    public void UpdateSpSlider()
    {
        if (SpAmount <= 1 && !isAuto &&!IsDeath)
        {
            SpAmount += Time.deltaTime /  mTime;
            if(SpAmount>= 1)
            {
                SpAmount = 1;
                ISingleton<BattleManager>.Instance().AddWaiter(this);                              
            }
            SpImage.fillAmount = SpAmount;
        }
    }

    public float GetSp()
    {
        return Sp;
    }

    #region 监听事件

    /// <summary>
    /// Paired with OnDisable, so a disabled unit stops reacting to auto-battle events,
    /// target-selection events and marker clicks.
    /// </summary>
    public virtual void OnEnable()
    {
        ISingleton<EventsMgr>.Instance().AttachEvent("AUTO_BATTLE_CHANGE", AutoBattleChange);
        ISingleton<EventsMgr>.Instance().AttachEvent("SELECT_ATTACK_TARGET_FINISH", SelectAttackTargetFinish);
        UIEventListener.Get(SlectAttackTarget.gameObject).onClick += OnSelectAttackTargetFinish;
    }

    public virtual void OnDisable()
    {
        ISingleton<EventsMgr>.Instance().DetachEvent("AUTO_BATTLE_CHANGE", AutoBattleChange);
        ISingleton<EventsMgr>.Instance().DetachEvent("SELECT_ATTACK_TARGET_FINISH", SelectAttackTargetFinish);
        UIEventListener.Get(SlectAttackTarget.gameObject).onClick -= OnSelectAttackTargetFinish;
    }

    void OnDestroy()
    {
        EffectList.Clear();
    }

    /// <summary>
    /// Negative hurt is damage and positive is healing. Damage is scaled by (1 - DecDamage), so
    /// -100 with DecDamage 0.3 gives -70. If DecDamage is 1 or more the damage becomes 0 and the
    /// buff check is skipped. The result is then shown, applied, clamped and reported.
    /// </summary>
    public void OnChangeHp(float hurt,bool crit = false)
    {
        string name = this.name + "： Hp:{0} ,基础伤害{1}，阵型免伤{2}，血量改变：{3}，HP进度{4}";
        
        float oldhp = Hp;
        float newhurt = hurt;
        // The HP ceiling is the prop HP without the zhenxing fraction; it equals GetHP while the
        // fraction is 0.
        float newhp = GetNewValue(actionProp.GetHP(), zhenxing_hp);

        if (hurt < 0)
        {
         
            hurt = hurt * (1-DecDamage);

            if (hurt >= 0)
            {
                hurt = 0;
            }
            else
            {
                GetComponent<BuffReceiveChecking>().ChangeHpCheckBuff();
            }

            MusicManager.Instance.Play(402);
        }
        else
        {
            MusicManager.Instance.Play(405);
        }

        Hp += hurt;
        Color color = hurt > 0 ? Color.green : Color.red;
        // The int cast truncates toward zero, so -70.6 shows as -70.
        ShowPiaoZi((int)hurt,color,crit);

        // Above the ceiling the bar is set full, at 0 or below the unit dies, and otherwise the
        // bar moves by hurt / newhp, so -70 on a 1000 ceiling lowers it by 0.07.
        if (Hp > newhp)
        {
            Hp = newhp;
            HpImage.fillAmount = 1;
        }
        else if (Hp <= 0)
        {
            Hp = 0;
            Util.LogYang("action：  死亡");
            HpImage.fillAmount = 0;
            ActioOnDeath();
        }
        else
        {
            HpImage.fillAmount += hurt / newhp;
        }

        Util.LogYangFormat(name, oldhp, newhurt, DecDamage, hurt, HpImage.fillAmount);
        // Uses the change after clamping, so overheal and overkill do not count toward the side
        // total.
        ISingleton<BattleManager>.Instance().ChangeTotalHp(mActionType,Hp - oldhp);
        UpdateBlood();
    }

    /// <summary>
    /// The army side gets one bar against ArmyMaxHp. The enemy total is split into pages of
    /// ArmyMaxHp, rounding up: max 1000 and enemy total 2500 give 2 full pages plus 1 for the 500
    /// left over, so 3.
    /// </summary>
    private void UpdateBlood()
    {
        int maxhp = (int)ISingleton<BattleManager>.Instance().ArmyMaxHp;
        if (mActionType == ActionType.Army)
        {
            bloodUI.SetData(1, ISingleton<BattleManager>.Instance().ArmyTotalHp, maxhp);
        }
        else
        {
            int page = (int)ISingleton<BattleManager>.Instance().EnemyTotalHp / maxhp;
            int num = (int)ISingleton<BattleManager>.Instance().EnemyTotalHp % maxhp;
            if (num > 0)
            {
                num = 1;
            }
            bloodUI.SetData(page + num, ISingleton<BattleManager>.Instance().EnemyTotalHp,maxhp);
        }
    }

    /// <summary>
    /// No clamp here; OnResumAtk drops all such changes at once.
    /// </summary>
    public void OnChangeAtk(float atk)
    {
        string name = this.name + "： 改变 {0} 攻击";
        this.Atk += atk;
        Util.LogYangFormat(name, atk);
    }

    public void  OnResumAtk()
    {
        Atk = GetNewValue(actionProp.GetAtk(), zhenxing_atk);
    }

    /// <summary>
    /// Same clamp pattern as OnChangeHp but with no damage reduction; floating text is shown only
    /// for gains.
    /// </summary>
    public void OnChangeMp(float mp)
    {
        string name = this.name + "： 改变 {0} 蓝量";
        float basicmp = GetNewValue(actionProp.GetMp(), zhenxing_mp);
        Mp += mp;

        if( mp > 0)
        {
            ShowPiaoZi((int)mp,Color.blue,false);
        }

        if (Mp > basicmp)
        {
            Mp = basicmp;
            MpImage.fillAmount = 1;
        }
        else if (Mp <= 0)
        {
            Mp = 0;
            MpImage.fillAmount = 0;
        }
        else
        {
            MpImage.fillAmount += mp / basicmp;
        }
        Util.LogYangFormat(name, mp);
    }

    /// <summary>
    /// Sp is floored at 0.001 so SpBaseTime / Sp stays finite; at the floor mTime is 400000
    /// seconds.
    /// </summary>
    public void OnChangeSp(float sp)
    {
        string name = this.name + "： 改变 {0} 速度";
        this.Sp += sp;
        if(Sp <= 0)
        {
            Sp = 0.001f;
        }
        this.mTime = SpBaseTime / Sp;
        Util.LogYangFormat(name, sp);
    }

    public void OnResumSp()
    {
        Sp = GetNewValue(actionProp.GetSp(), zhenxing_sp);
        this.mTime = SpBaseTime / Sp;
    }

    /// <summary>
    /// 监听自动战斗事件
    /// </summary>
    /// <param name="boj"></param>
    public virtual void AutoBattleChange(object boj)
    {
        // Dead units ignore the event, and boj must be a boxed bool. Turning auto on hides the
        // target marker, enters ATTACK_QIANYAO and clears resetSpeed, so the next AttckFinish
        // keeps the gauge and the waiter entry.
        if (!IsDeath)
        {
            isAuto = (bool)boj;
            if (isAuto)
            {
                if (SlectAttackTarget.gameObject.activeSelf)
                {
                    SlectAttackTarget.gameObject.SetActive(false);
                }
                StartAttackQianYao();
                resetSpeed = false;
            }
        }
    }

    #endregion




    #region 角色攻击动作

    /// <summary>
    /// Kills running tweens first so moves do not stack, slides to x 131.5 for RIGHT or -28.5
    /// otherwise over 0.2 s, then calls StartAttackSelect.
    /// </summary>
    public void QianYaoMove(MoveDirection direction)
    {
        transform.DOKill(false);
        
        float x = direction == MoveDirection.RIGHT ? 131.5f : -28.5f;
        tweener_qian = transform.DOLocalMoveX(x,0.2f).SetEase(Ease.Linear).OnComplete(StartAttackSelect);
    }
    private Tweener tweener_qian;

    /// <summary>
    /// Slides back to x 51.5 and ends the attack through AttckFinish.
    /// </summary>
    public void HouYaoMove(MoveDirection direction)
    {
        transform.DOKill(false);
        tweener_hou = transform.DOLocalMoveX(51.5f, 0.2f).SetEase(Ease.Linear).OnComplete(AttckFinish);
    }
    private Tweener tweener_hou;

    /// <summary>
    /// Pauses the battle while a manual player chooses; in auto mode the pause flag is cleared.
    /// </summary>
    public virtual void StartAttackQianYao()
    {
        mStatus = StatusType.ATTACK_QIANYAO;
        ISingleton<BattleManager>.Instance().IsPause = !isAuto;
    }

    public virtual void StartAttackSelect()
    {
        mStatus = StatusType.ATTACK_SELECT;
    }

    /// <summary>
    /// IsSkillAttack, and UseSkillID for skills, must be set before this call because they choose
    /// the path.
    /// </summary>
    public virtual void StartAttackZhong(BaseAction action)
    {
        mStatus = StatusType.ATTACK_ZHONG;
        if (IsSkillAttack)
        {
            SkillAttack(action);
        }
        else
        {
            NarmorAttack(action);
        }
    }

    public virtual void StartAttackHouYao()
    {
        mStatus = StatusType.ATTACK_HOUYAO;
    }

    /// <summary>
    /// Returns to IDLE and unpauses unless the battle is over.
    /// </summary>
    public virtual void AttckFinish()
    {
        mStatus = StatusType.IDLE;
        if (!ISingleton<BattleManager>.Instance().IsOver)
        {
            ISingleton<BattleManager>.Instance().IsPause = false;
        }

        if (resetSpeed)
        {
            ISingleton<BattleManager>.Instance().RemoveWaiter(this);
            SpAmount = 0;
        }
        else
        {
            resetSpeed = true;
        }
    }

    public void NarmorAttack(BaseAction obj)
    {
        Util.LogYang(name + "对" + obj.name + "   普通攻击");
       
        StartCoroutine(AttackWait(obj));

    }

    /// <summary>
    /// Normal attack timeline: effect (manual mode only), 0.5 s, damage through BuffAction, 0.5 s.
    /// In auto mode it returns to ATTACK_SELECT, and if resetSpeed was cleared and the gauge is
    /// full it calls AutoRemoveWaiter and empties the gauge. In manual mode it moves to
    /// ATTACK_HOUYAO.
    /// </summary>
    IEnumerator AttackWait(object obj)
    {
        if (!isAuto)
        {
            OnPlayAttackEffect();
        }

        yield return new WaitForSeconds(0.5f);
        new BuffAction(this, (BaseAction)obj);
        yield return new WaitForSeconds(0.5f);
       
        //特效结束

        if (isAuto)
        {
            if (mStatus == StatusType.ATTACK_ZHONG)
            {
                StartAttackSelect();
            }

            if (!resetSpeed)
            {
                if (SpAmount >= 1)
                {
                    ISingleton<BattleManager>.Instance().AutoRemoveWaiter(this);
                    SpAmount = 0;
                }
            }
        }
        else
        {
            StartAttackHouYao();
        }
    }

    public void SkillAttack(BaseAction obj)
    {
          StartCoroutine(SkillAttackWait(obj, UseSkillID));
    }

    /// <summary>
    /// The name and effect show at once. After 0.7 s mana is charged for the slot matching
    /// UseSkillID, with Cost3 when neither matches, army units gain skill experience, and the buffs
    /// are applied. UseSkillID is read again after the wait, while the buffs use id captured at the
    /// start.
    /// </summary>
    IEnumerator SkillAttackWait(object obj, uint id)
    {
        UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.ShowSkillName, UseSkillID);

        OnPlaySkillEffect(UseSkillID);

        yield return new WaitForSeconds(0.7f);
        if (UseSkillID == Skill1)
        {
            OnChangeMp(-Cost1);
            if (mActionType == ActionType.Army)
            {
                Util.GetInfoBySkill(Skill1).AddSkillExp();
            }
        }
        else if(UseSkillID == Skill2)
        {
            OnChangeMp(-Cost2);
            if (mActionType == ActionType.Army)
            {
                Util.GetInfoBySkill(Skill2).AddSkillExp();
            }
        }
        else
        {
            OnChangeMp(-Cost3);
        }
        new BuffAction(this,id, (BaseAction)obj);
        yield return new WaitForSeconds(0.7f);
        
        if (isAuto)
        {
            if (!resetSpeed)
            {
                if (SpAmount >= 1)
                {
                    ISingleton<BattleManager>.Instance().AutoRemoveWaiter(this);
                    SpAmount = 0;
                }
            }
        }
        else
        {
            StartAttackHouYao();
        }
        UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.HideSkillName, UseSkillID);
    }

    #endregion

    #region 特效
    /// <summary>
    /// 普通攻击
    /// </summary>
    public void OnPlayAttackEffect()
    {
        string name = ISingleton<BuffDataMgr>.Instance().GetAttackEffectBySubType(mActionSubType);
        OnPlayEffectByName(name);
        MusicManager.Instance.Play(401);
    }

    /// <summary>
    /// Caches effects by name in EffectList. The first use loads the prefab and parents it 40 units
    /// right of the unit; later uses toggle the cached object off and on, which makes Unity call
    /// its OnDisable and OnEnable again.
    /// </summary>
    void OnPlayEffectByName(string name)
    {
        GameObject effect = EffectList.GetEffectByName(name);
        if (effect == null)
        {
            effect = ResourceManager.GetInstance().LoadEffect("assetbundle/Effect/" + name, name, true);
            effect.transform.parent = transform;
            effect.transform.localPosition = new Vector3(40, 0, 0);
            effect.transform.localScale = Vector3.one;
            effect.transform.localRotation = Quaternion.Euler(Vector3.zero);
            effect.name = name;
            EffectList.AddEffect(effect);
        }
        else
        {
            effect.SetActive(false);
            effect.SetActive(true);
        }
    }

    /// <summary>
    /// 技能攻击
    /// </summary>
    /// <param name="skill"></param>
    public void OnPlaySkillEffect(uint skill)
    {
        string name = ISingleton<BuffDataMgr>.Instance().GetSkillEffectByID(skill);
        OnPlayEffectByName(name);

        // BuffDataMgr decides per skill whether the normal attack effect and its sound play as
        // well.
        if (ISingleton<BuffDataMgr>.Instance().IsShowEffectAttack(skill))
        {
            OnPlayAttackEffect();
        }
        Skill skillinfo = DicDataManager.GetInstance().dic_Skill[skill];

        if (skillinfo.music == 1)
        {
            MusicManager.Instance.Play(403);
        }
        else 
        { 
            MusicManager.Instance.Play(404); 
        }
    }

    #endregion

    #region 设置目标提示状态

    /// <summary>
    /// Army units always get one marker sprite, while enemies get a skill or a normal-attack
    /// marker. The sprite changes only when showing; hiding just deactivates it.
    /// </summary>
    public void ShowAttackTargetImage(bool show,bool skill)
    {
        if (show)
        {
            if(mActionType == ActionType.Army)
            {
                SlectAttackTarget.sprite = ResourceManager.LoadSprite("battle_skill_lv");

            }else
            {
                if (skill)
                {
                    SlectAttackTarget.sprite = ResourceManager.LoadSprite("battle_skill_tips_red");
                }
                else
                {
                    SlectAttackTarget.sprite = ResourceManager.LoadSprite("battle_atk_tips");
                }
            }
         
        }
        SlectAttackTarget.gameObject.SetActive(show);
    }

    /// <summary>
    /// Click handler on the marker. It broadcasts SELECT_ATTACK_TARGET_FINISH with this unit as
    /// payload, and every enabled unit, this one included, then hides its own marker through
    /// SelectAttackTargetFinish.
    /// </summary>
    public void OnSelectAttackTargetFinish(GameObject obj)
    {
        ShowAttackTargetImage(false,false);
        ISingleton<EventsMgr>.Instance().TriigerEvent("SELECT_ATTACK_TARGET_FINISH", this);
    }

    public virtual void SelectAttackTargetFinish(object obj)
    {
        ShowAttackTargetImage(false,false);
    }

    #endregion

    /// <summary>
    /// Returns the index of the first inactive entry, or -1 when all are busy; callers then show
    /// nothing.
    /// </summary>
    private int GetActivePiaoZi()
    {
        for (int i = 0; i < PiaoZiList.Length; i++)
        {
            if (!PiaoZiList[i].gameObject.activeSelf)
                return i;
        }
        return -1;
    }
    
    private void ShowPiaoZi(int hurt, Color color,bool crit)
    {
        int index = GetActivePiaoZi();
        if (index > -1)
        {
            PiaoZiList[index].SetText(hurt, color,crit,index); 
        }
    }

    private void ShoeFormationClean(string dec,Color color)
    {
        int index = GetActivePiaoZi();
        if (index > -1)
        {
            PiaoZiList[index].SetCleanText(dec,color,index);
        }
    }

    #region 清除DEBUFF
    /// <summary>
    /// True only when the unit has a zhenxing whose CleanDebuff list, split on AppConst.GameFenHao
    /// with empty entries skipped, contains type and subtype is 2; it then shows the zhenxing's
    /// Des2 text. uint.Parse throws on a non-numeric entry.
    /// </summary>
    public bool CheckISFormationClean(uint type,uint subtype)
    {
        if (zhenxing_id > 0)
        {
            garravex.Formation zhenxing = DicDataManager.GetInstance().dic_Formation[zhenxing_id];
            string[] cleanlist = zhenxing.CleanDebuff.Split(AppConst.GameFenHao);
            foreach (string value in cleanlist)
            {
                if (value != string.Empty)
                {
                    if (uint.Parse(value) == type)
                    {
                        //判断是否为和自己花向向同的
                        if (subtype == 2)
                        {
                            ShoeFormationClean(zhenxing.Des2, Color.white);
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 检查队伍内的BUFF是否清除
    /// </summary>
    /// <param name="type"></param>
    /// <param name="subtype"></param>
    /// <returns></returns>
    public bool CheckIsBaseClean(uint id,uint type, uint subtype)
    {
        // Same test against the unit's own CleanDebuff string, looked up in dic_Enemy or dic_Hero
        // by prop ID; on a match it shows the CleanDebuffDec of buff id.
        string[] cleanlist = null;
        if (mActionType == ActionType.Enemy)
        {
            cleanlist = DicDataManager.GetInstance().dic_Enemy[actionProp.GetID()].CleanDebuff.Split(AppConst.GameFenHao);
        }
        else
        {
            cleanlist = DicDataManager.GetInstance().dic_Hero[actionProp.GetID()].CleanDebuff.Split(AppConst.GameFenHao);               
        }

        foreach (string value in cleanlist)
        {
            if (value != string.Empty)
            {
                if (uint.Parse(value) == type)
                {
                    //判断是否为和自己花向向同的
                    if (subtype == 2)
                    {
                        string des = DicDataManager.GetInstance().dic_Buff[id].CleanDebuffDec;
                        ShoeFormationClean(des, Color.white);
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Union of the zhenxing's CleanDebuff types and, for living units, the unit's own, with
    /// duplicates dropped in first-seen order: zhenxing types 3,5 and own types 5,7 give 3,5,7. The
    /// list is empty when neither source applies.
    /// </summary>
    public System.Collections.Generic.List<uint> GetClearBuffList()
    {
        var clearbufflist = new System.Collections.Generic.List<uint>();
        uint type = 0;

        if (zhenxing_id > 0)
        {
            garravex.Formation zhenxing = DicDataManager.GetInstance().dic_Formation[zhenxing_id];
            string[] cleanlist = zhenxing.CleanDebuff.Split(AppConst.GameFenHao);
            foreach (string value in cleanlist)
            {
                if (value != string.Empty)
                {
                     type = uint.Parse(value);
                    if(!clearbufflist.Contains(type))
                    {
                       clearbufflist.Add(type);
                    }
                }
            }
        }
        string[] cleanlist2 = null;
        if (!IsDeath)
        {
            if (mActionType == ActionType.Enemy)
            {
                cleanlist2 = DicDataManager.GetInstance().dic_Enemy[actionProp.GetID()].CleanDebuff.Split(AppConst.GameFenHao);
            }
            else
            {
                cleanlist2 = DicDataManager.GetInstance().dic_Hero[actionProp.GetID()].CleanDebuff.Split(AppConst.GameFenHao);
            }

            foreach (string value in cleanlist2)
            {
                if (value != string.Empty)
                {
                    type = uint.Parse(value);
                    if (!clearbufflist.Contains(type))
                    {
                        clearbufflist.Add(type);
                    }
                }
            }
        }
        return clearbufflist;
    }
    #endregion 清楚DEBUFF
}
