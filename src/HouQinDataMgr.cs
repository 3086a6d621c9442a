/// <summary>
/// Lazily created holder of four HouQinProp slots. Each slot's index is also the type passed to
/// SetHouQinProp, and the slots are filled on first Instance call.
/// </summary>
public class HouQinDataMgr
{
    HouQinProp[] HouQinlist = new HouQinProp[4];

    static HouQinDataMgr instance;

    public static HouQinDataMgr Instance()
    {
        if (instance == null)
        {
            instance = new HouQinDataMgr();

            InitArmyData(instance);
        }
        return instance;
    }

    public HouQinProp GetHouQinProp(HouQinType type)
    {
        // Indexes by the enum's numeric value, so values outside 0–3 throw.
        return HouQinlist[(int)type];
    }

    public HouQinProp[] GetHouQinList()
    {
        return HouQinlist;
    }

    static void InitArmyData(HouQinDataMgr data)
    {
        for (int i = 0; i < 4; i++)
        {
            if (data.HouQinlist[i] == null)
            {
                data.HouQinlist[i]= new HouQinProp();
            }
            data.HouQinlist[i].SetHouQinProp(i);
        }
    }

    public void SetHouQinData(ItemInfo item)
    {
        // The item's package x position picks the slot and its y position the part.
        HouQinlist[item.package_pos.x].SetEquipByPart(item.package_pos.y, item.Id);
    }
}
