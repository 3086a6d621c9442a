/// <summary>
/// Holds one enemy slot in a lineup built by EnemyDataMgr: its ID, position, kill type, optional
/// map ID with coordinates, and a ChengChi flag. Stat setters pass each value through the
/// position-based enemy bonus before storing it.
/// </summary>
public class EnemyProp : BaseProp
{
    //是否是某个城池的boss类型
    private bool isInChengChi = false;
    //怪物类型
    private TaskKillType mTKillType = TaskKillType.CommonEnemy;

    private int mMapid;
    private int mX;
    private int mY;

    public EnemyProp()
    {
     
    }

	/// <summary>
	/// Every construction registers the ID with IllstratedDataMgr. Map ID and coordinates default
	/// to 0 and are set only for field-enemy slots.
	/// </summary>
	public EnemyProp(uint id, int pos , TaskKillType type = TaskKillType.CommonEnemy, int mapid = 0, int x = 0, int y = 0)
        {
            mPos = pos;
            mID = id;
            mType = (uint)object_type.USE_ENEMY;
            mTKillType = type;

            mMapid = mapid;
            mX = x;
            mY = y;
            //将怪物ID缓存到公共类 ISingleton<IllstratedDataMgr>
            ISingleton<IllstratedDataMgr>.Instance().AddItem(id);
        }

    public bool GetIsInChengChi()
    {
        return isInChengChi  ;
    }

    public void SetIsInChengChi(bool chengchi)
    {
        isInChengChi = chengchi;
    }

    public bool IsHaveEnemy()
    { 
        // An ID of 0 means the slot holds no enemy.
        return mID ==0 ? false : true;
    }

    public TaskKillType GetTaskKillType()
    {
        return mTKillType;
    }

    public int GetMapID()
    {
       return mMapid ;
    }
    
    public int GetX()
    {
        return mX ;
    }

    public int GetY()
    {
        return mY;
    }

    /// <summary>
    /// The stored value is Util.GetEnemyAllBonus applied to the input with this slot's mPos and
    /// bonus type. The constructor must have set mPos first.
    /// </summary>
    public override void SetAtk(float atk)
    {
        mAtk = Util.GetEnemyAllBonus(atk, (uint)mPos, (uint)BonusType.SHOUBING_ATTACK);
        Util.LogBrarano("初始怪物的ATK " + mAtk);
    }

    public override void SetHP(float hp)
    {
        mHp = Util.GetEnemyAllBonus(hp, (uint)mPos, (uint)BonusType.SHOUBING_HP);
    }

    public override void SetMp(float mp)
    {
        mMp = Util.GetEnemyAllBonus(mp, (uint)mPos, (uint)BonusType.SHOUBING_MP);
    }

    public override void SetSp(float sp)
    {
        mSp = Util.GetEnemyAllBonus(sp, (uint)mPos, (uint)BonusType.SHOUBING_SPEED);
    }
}
