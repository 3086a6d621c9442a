/*
 * Holds one unit's stats and display data as get/set pairs. BaseAction.Init reads everything from
 * it, and BaseAction later treats GetAtk, GetHP, GetMp and GetSp as the values the zhenxing bonus
 * is removed from. The base and add fields sit next to the final values, and the add fields have
 * only getters here.
 */
using UnityEngine;
using garravex;
using ATFrame.Main;

public class BaseProp
{

    protected uint mID;
    protected float mAtk;
    protected float mHp;
    protected float mMp;
    protected float mSp;
    protected uint mSkill1;
    protected uint mSkill2;
    protected uint mSkill3;
    protected int  mPos;
    protected uint mlevel;
    protected uint mSubType;
    protected uint mType;
    protected string mIcon = string.Empty;
    protected string  mName = string.Empty;
    protected float mDecDamage;
    /// <summary>
    /// Default crit fraction, the same as BaseAction's own default.
    /// </summary>
    protected float mCirt = 0.2f;
    protected int mQuality = 1;
    /// <summary>
    /// Fraction of GetHP the unit starts with; BaseAction.Init multiplies Hp by it and uses it
    /// directly as the bar fill. MpPercent works the same way for mana.
    /// </summary>
    public float HpPercent = 1f;
    public float MpPercent = 1f;
    protected float mBaseAtk;
    protected float mBaseHp;
    protected float mBaseMp;
    protected float mBaseSp;

    /// <summary>
    /// With no setters here, only this class or a derived class can assign these.
    /// </summary>
    protected float mAddAtk;
    protected float mAddHp;
    protected float mAddMp;
    protected float mAddSp;

    public uint GetID()
    {
        return mID;
    }
    public void SetID(uint id)
    {
        mID = id;
    }

    public float GetAtk()
    {
        return mAtk;
    }

    /// <summary>
    /// The stat setters are virtual, unlike the rest, so a derived prop can change how the stored
    /// value is set.
    /// </summary>
    public virtual void SetAtk(float atk)
    {
        mAtk = atk;
    }

    public float GetHP()
    {
        return mHp;
    }

    public virtual void SetHP(float hp)
    {
        mHp = hp;
    }

    public float GetMp()
    {
        return mMp;
    }

    public virtual void SetMp(float mp)
    {
        mMp = mp;
    }

    public float GetSp()
    {
        return mSp;
    }

    public virtual void SetSp(float sp)
    {
        mSp = sp;
    }

    public uint GetSkill1()
    {
        return mSkill1;
    }

    public void SetSkill1(uint skill1)
    {
        mSkill1 = skill1;
    }

    public uint GetSkill2()
    {
        return mSkill2;
    }

    public void SetSkill2(uint skill2)
    {
        mSkill2 = skill2;
    }

    public int GetPostion()
    {
        return mPos;
    }

    public void SetPostion(int pos)
    {
        mPos = pos;
    }

    public uint GetLevel()
    {
        return mlevel;
    }

    public void SetLevel(uint lv)
    {
        mlevel = lv;
    }

    public string GetIcon()
    {
        return mIcon;
    }

    public void SetIcon(string icon)
    {
        mIcon = icon;
    }

    public uint GetSubType()
    {
        return mSubType;
    }
    public void SetSubType(uint sub)
    {
        mSubType = sub;
    }

    /// <summary>
    /// Hides object.GetType: on a BaseProp-typed variable it returns the uint type code, which
    /// BaseAction casts to ActionType, not a System.Type.
    /// </summary>
    public uint GetType()
    {
        return mType;
    }

    public void SetType(uint ty)
    {
        mType = ty;
    }

    public string GetName()
    {
        return mName;
    }

    public void SetName(string name)
    {
        mName = name;
    }

    public float GetDecDamage()
    {
        return mDecDamage;
    }

    public void SetDecDamage(float damage)
    {
        mDecDamage = damage;
    }

    public float GetCirt()
    {
        return mCirt;
    }

    public void SettCirt(float cirt)
    {
        mCirt = cirt;
    }

    public int GetQuality()
    {
        return mQuality;
    }

    public void SetQuality(int quality)
    {
        mQuality = quality;
    }

    public void SetBaseAtk(float atk)
    {
        mBaseAtk = atk;
    }

    public float GetBaseAtk()
    {
        return mBaseAtk;
    }

    public void SetBaseHp(float hp)
    {
        mBaseHp = hp;
    }
    public float GetBaseHp()
    {
        return mBaseHp;
    }

    public void SetBaseMp(float mp)
    {
        mBaseMp = mp;
    }

    public float GetBaseMp()
    {
        return mBaseMp;
    }

    public void SetBaseSp(float sp)
    {
        mBaseSp = sp;
    }

    public float GetBaseSp()
    {
        return mBaseSp;
    }

    public float GetAddAtk()
    {
        return mAddAtk;
    }

    public float GetAddHp()
    {
        return mAddHp;
    }

    public float GetAddMp()
    {
        return mAddMp;
    }

    public float GetAddSp()
    {
        return mAddSp;
    }
}
