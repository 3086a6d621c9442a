/*
 * Drives one item slot: it shows the icon, quality frame, count, level, stars, stones, profession
 * badge and overlay markers for either a bare item id or an owned ItemInfo. SetData(ItemInfo)
 * fills the widgets that depend on the instance, then calls SetData(uint). That call loads the
 * static row and sets the shared widgets, and it reads mInfo to decide whether table defaults
 * apply, so mInfo is set first. The red-dot, Junjichu and baobao markers are GameObjects created
 * on first show, parented beside the icon, and afterwards only toggled. A click passes the
 * instance, or else the id, to OnClickCallBack, and opens item tips when no callback is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemUI : MonoBehaviour 
{
	public GameObject Level;		//道具等级
	public Image Icon;				//道具图标
	public Image Piece;				//道具碎片
	public Image Quality;			//装备品质-背景框
	public Image highligth;			//选中高亮
    public Text Count;              //数量
    public Image profe;             //职业限制
    public ItemStarUI StarUI;
    public ItemStoneUI StoneUI;
    public Text SynthesLevel;       //合成等级
    protected uint mID = 0;                 //物品模板id，
    protected ItemInfo mInfo = null;                //物品信息
    protected garravex.Item mItemData;    //物品静态表

    [HideInInspector]
    public System.Action<object> OnClickCallBack;//点击回调
    
    /// <summary>
    /// Created on the first ShowRedTips and reused afterwards; it stays null until then, so
    /// HideRedTips checks for null.
    /// </summary>
    private GameObject RedObj;
    /// <summary>
    /// Created on the first ShowJunJiChu and reused afterwards; it stays null until then.
    /// </summary>
    private GameObject Junjichu;
    /// <summary>
    /// Created on the first ShowBaobaoUI and reused afterwards; it stays null until then.
    /// </summary>
    private GameObject Baobaoobj;//捕宝器图标
	/// <summary>
	/// Clears only the cached id, instance and table row and leaves every widget as it is, unlike
	/// SetDefaultValue.
	/// </summary>
	public void SetDefaultValue2()
	{
		mID = 0;
		mInfo = null;
		mItemData = null;
	}

    public uint GetID()
    {
        return mID;
    }

    public ItemInfo GetInfo()
    {
        return mInfo;
    }

	/// <summary>
	/// ui 重置
	/// </summary>
	public void SetDefaultValue()
	{
		mID = 0;
		mInfo = null;
		mItemData = null;
		if (Icon != null)
		{
			Icon.gameObject.SetActive(false);
		}
		if (Level != null)
		{
			Level.SetActive(false);
		}
		if (Piece != null)
		{
			Piece.gameObject.SetActive(false);
		}
		if (Quality != null)
		{
			Quality.gameObject.SetActive(false);
		}
        if (profe != null)
        {
            profe.gameObject.SetActive(false);
        }
		if (Count != null)
		{
			// With the default shownum of 1, a count of 0 hides the text; mItemData is already
			// null here, so no MaxNum cap applies.
			SetCount(0); ;
        }
		if (highligth != null)
		{
			highligth.gameObject.SetActive(false);
		}
		// The toggle is made non-interactive and unchecked so an empty slot cannot be selected;
		// SetData(uint) makes it interactive again.
		if (GetComponent<Toggle>() != null) 
		{
			GetComponent<Toggle>().interactable = false;
			GetComponent<Toggle>().isOn = false;
		}
		if (StoneUI != null)
		{
			StoneUI.gameObject.SetActive(false);
		}
		if (StarUI != null)
		{
			StarUI.gameObject.SetActive(false);
		}
        if (SynthesLevel != null)
        {
            SynthesLevel.gameObject.SetActive(false);
        }
        // The overlay markers are only deactivated, not destroyed, so a later show reuses them.
        HideJunJiChu();
        HideBaobaoUI();
        HideRedTips();
	}

    /// <summary>
    /// 头像 外部调用
    /// </summary>
    public void SetData(uint id)
    {
        // mID is stored before the lookup, so an id with no table row still records the id but
        // returns with every widget unchanged.
        mID = id;
        mItemData = DicDataManager.GetInstance().GetItemDataByID(id);
        if (mItemData == null)
        {
            return;
        }
        
        if (Icon != null)
        {
            Icon.sprite = ResourceManager.LoadSprite(mItemData.Icon);
            Icon.gameObject.SetActive(true);
            Icon.SetNativeSize();
        }

        if (Piece != null)
        {
            Piece.gameObject.SetActive(mItemData.Type == (uint)ItemType.ItemType_Piece);
            // The piece sprite is loaded and sized even when the badge stays hidden for non-piece
            // items.
            Piece.sprite = ResourceManager.LoadSprite("icon_suipian");
            Piece.SetNativeSize();
        }

        // A piece id is its hero id plus 20000; for example piece 20105 reads hero 105's Rare and
        // checks whether hero 105 is already owned.
        if (mItemData.Type == (uint)ItemType.ItemType_Piece)
        {
            // HeroId stays 0 here, so the cost row read is always dic_Advanced[1].
            uint HeroId = 0;
            int num = ISingleton<ItemDataMgr>.Instance().GetItemNumByType(mID);
            var rare = DicDataManager.GetInstance().dic_Hero[mID - 20000].Rare; //稀有颜色后的需求量
            ItemInfo item = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(mID - 20000);
            garravex.Advanced advancedHeroData = DicDataManager.GetInstance().dic_Advanced[HeroId + 1];
            // Cost is split on AppConst.GameFenHao and indexed by rare - 2, so rare 3 takes the
            // second entry; Rare must be at least 2 for the index to be valid.
            int costValue = int.Parse(advancedHeroData.Cost.Split(AppConst.GameFenHao)[rare - 2]);
            // The red dot appears when enough pieces are held and the hero is not owned yet.
            if (num >= costValue && item == null)
            {
                ShowRedTips();
            }
            else
            {
                HideRedTips();
            }
        }
        else if (mItemData.Type == (uint)ItemType.ItemType_Hero)
        {
            System.Collections.Generic.Dictionary<uint, garravex.Advanced> dichero = DicDataManager.GetInstance().dic_Advanced;
            uint HeroId = 0;
            var item = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(mID);
            if (item != null)
            {
                HeroId = (uint)item.m_qaulity;
            }
            // This guards the HeroId + 1 lookup. For example, with 5 rows, HeroId 5 hides the dot
            // and HeroId 4 reads row 5.
            if (HeroId >= dichero.Count)
            {
                HideRedTips();
            }
            else
            {
                var rare = DicDataManager.GetInstance().dic_Hero[mID].Rare; //稀有颜色后的需求量
                // Pieces for this hero are counted under the id mID + 20000.
                int num = ISingleton<ItemDataMgr>.Instance().GetItemNumByType(mID + 20000);
                garravex.Advanced advancedHeroData = DicDataManager.GetInstance().dic_Advanced[HeroId + 1];
                int costValue = int.Parse(advancedHeroData.Cost.Split(AppConst.GameFenHao)[rare - 2]);
                // The red dot needs the hero to be owned and the piece count to reach the cost of
                // its next advancement.
                if (num >= costValue && item != null)
                {
                    ShowRedTips();
                }
                else
                {
                    HideRedTips();
                }
            }
        }
        else
        {
            HideRedTips();
        }

        if (highligth != null)
        {
            // The highlight is sized and hidden on each refresh; ShowHighligth turns it on.
            highligth.SetNativeSize();
            highligth.gameObject.SetActive(false);
        }

        if (profe != null)
        {
            // The profession badge is only for weapon-subtype equipment whose Equip row, read
            // under the same id, has profes greater than 0.
            if (mItemData.Type == (uint)ItemType.ItemType_Equip && mItemData.SubType == (uint)EquipType.ItemSubType_Equip_Weapon)
            {
                garravex.Equip equipinfo = DicDataManager.GetInstance().dic_Equip[id];
                if (equipinfo.profes > 0)
                {
                    profe.sprite = ResourceManager.LoadSprite(Util.GetProfeIconNameByType((ProfeType)(int)equipinfo.profes));
                    profe.gameObject.SetActive(true);
                    profe.SetNativeSize();
                }
                else
                {
                    profe.gameObject.SetActive(false);
                }
            }
            else
            {
                profe.gameObject.SetActive(false);
            }
        }

        //装备才显示宝石
        if (StoneUI != null)
        {
            // The stone panel is visible only for equipment, but UpdateStone runs for every type.
            // With no instance it gets five empty slots and the table quality.
            StoneUI.gameObject.SetActive(mItemData.Type == (uint)ItemType.ItemType_Equip);

            if (mInfo != null)
            {
                UpdateStone(mInfo.InlayStones, mInfo.m_qaulity);
            }
            else
            {
                UpdateStone(new uint[5], (int)mItemData.Quality);
            }            
        }

        if (GetComponent<Toggle>() != null)
        {
            GetComponent<Toggle>().interactable = true;
        }

        // Without an instance, the stars, count and level are hidden and the frame comes from the
        // table quality; a quality of 0 hides the frame.
        if (mInfo == null)
        {
            if (StarUI != null)
            {
                StarUI.gameObject.SetActive(false);
            }

            if (Count != null)
            {
                SetCount(0);
            }

            if (Level != null)
            {
                Level.SetActive(false);
            }

            if (Quality != null)
            {
                Quality.sprite = ResourceManager.LoadSprite(Util.GetQualityFrame(mItemData.Quality));
                Quality.gameObject.SetActive(mItemData.Quality > 0);
                Quality.SetNativeSize();
            }
        }

        // This marker is only shown for an instance flagged is_explore; id-only slots always hide
        // it.
        if(mInfo != null && mInfo.is_explore)
        {
            ShowJunJiChu();
        }
        else
        {
            HideJunJiChu();
        }

        if (mItemData.Type == (uint)ItemType.ItemType_Enemy)
        {
            //捕宝机数据
            garravex.Enemy Enemydata = DicDataManager.GetInstance().dic_Enemy[id];
            // Enemy rows are looked up under the same id; only catchable enemies get the baobao
            // marker.
            if (Enemydata.CanCatch)
            {
                ShowBaobaoUI();
            }
            else
            {
                HideBaobaoUI();
            }

        }
        else
        {
            HideBaobaoUI();
        }
    }
    /// <summary>
    /// 头像 外部调用
    /// </summary>
    public void SetProfe(ProfeType type)
    {
        if (profe != null)
        {
            profe.sprite = ResourceManager.LoadSprite(Util.GetProfeIconNameByType(type));
            profe.gameObject.SetActive(true);
            profe.SetNativeSize();
        }
    }

    /// <summary>
    /// 头像 外部调用
    /// </summary>
    public void SetIcon(string icon)
    {
        if (Icon != null)
        {
            Icon.sprite = ResourceManager.LoadSprite(icon);
            Icon.gameObject.SetActive(true);            
            Icon.SetNativeSize();
        }
    }

    /// <summary>
    /// 高亮或者禁用 外部调用
    /// </summary>
    public void ShowHighligth(bool show)
    {
        // There is no null check here, unlike the other widget paths, so highligth must be
        // assigned before this is called.
        highligth.gameObject.SetActive(show);
    }

	//目前物品数量 可 超过99 
	public virtual void SetData(ItemInfo info)
	{
		// This path fills the widgets that depend on the instance. The id path it calls at the end
		// then skips the table-default block because mInfo is not null.
		mInfo = info;
		garravex.Item itemData = DicDataManager.GetInstance().GetItemDataByID(info.Id);
		mItemData = itemData;
		if (Quality != null)
		{
			// The frame uses the instance's own quality rather than the table quality.
			Quality.sprite = ResourceManager.LoadSprite(Util.GetQualityFrame(info.m_qaulity));
			Quality.gameObject.SetActive(info.m_qaulity > 0);
			Quality.SetNativeSize();
		}

		if (Count != null)
		{
			// mItemData is already set here, so a count above the table MaxNum is shown capped.
			SetCount(info.num);
		}

        if (Level != null)
        {
            // Level shows only for heroes and enemies, but its child "Text" is restyled to bold 24
            // in a 30x30 box and filled on every call.
            Level.SetActive(mItemData.Type == (uint)ItemType.ItemType_Hero || mItemData.Type == (uint)ItemType.ItemType_Enemy);
            Transform TextValue = Level.transform.FindChild("Text");
            Text level = TextValue.GetComponent<Text>();
            level.fontSize = 24;
            level.fontStyle = FontStyle.Bold;
			level.text = info.level.ToString();
            TextValue.GetComponent<RectTransform>().sizeDelta = new Vector2(30,30);
        }

        if (StarUI != null)
        {
            // SetStar runs even when the stars are hidden for non-equipment.
            StarUI.gameObject.SetActive(mItemData.Type == (uint)ItemType.ItemType_Equip);
            StarUI.SetStar(info.star);
        }

        if (SynthesLevel != null)
        {
            // The "+N" label shows only for equipment with SynthesisLevel above 0.
            SynthesLevel.gameObject.SetActive(mItemData.Type == (uint)ItemType.ItemType_Equip && info.SynthesisLevel > 0);
            SynthesLevel.text = "+" + info.SynthesisLevel;
        }
		// This looks up the same table row again and fills the shared widgets such as the icon,
		// piece badge, red dot and stones.
		SetData(info.Id);
	}

	//更新宝石信息
	public void UpdateStone(uint[] list,int quality)
	{
        // This passes straight to StoneUI with no null check; SetData(uint) calls it only when
        // StoneUI is assigned.
        StoneUI.SetStone(list, quality);
	}

    //事件 外部调用
    public virtual void OnValueChanged()
    {
        Util.LogYang("选中物品id  " + mID);
        // An owned instance takes priority over the id; the callback then receives either an
        // ItemInfo or a boxed uint, so handlers must check the type.
        if (mInfo != null)
        {
            if (OnClickCallBack != null)
            {
                OnClickCallBack(mInfo);
            }
            else
            {
                TipsManager.GetInstance().LoadItemTips(mInfo);
            }
        }
        else
        {
            // An id of 0 marks an empty slot, and clicking it does nothing.
            if (mID > 0)
            {
                if (OnClickCallBack != null)
                {
                    OnClickCallBack(mID);
                }
                else
                {
                    TipsManager.GetInstance().LoadItemTips(mID);
                }
            }
        }
    }

    /// <summary>
    /// 设置显示数量
    /// </summary>
    /// <param name="num">拥有的数量</param>
    /// <param name="shownum">需要大于[shownum]显示物品数量</param>
    public void SetCount(int num, int shownum = 1)
    {
        // The text is restyled and moved to (28, -34) on every call; TryAddComponent adds the
        // Outline only once.
        Count.fontSize = 24;
        Count.fontStyle = FontStyle.Bold;
        Count.GetComponent<RectTransform>().sizeDelta = new Vector2(30, 30);
        Count.transform.localPosition = new Vector3(28, -34, 0);
        Util.TryAddComponent<Outline>(Count.gameObject);
        Count.text = num.ToString();
        // The count is visible only above shownum, so with the default 1 a single item shows no
        // number.
        Count.gameObject.SetActive(num > shownum);
        if (mItemData != null)
        {
            // A count above the table limit is capped in the text; for example, MaxNum 99 and num
            // 150 display "99+".
            if (num > mItemData.MaxNum)
            {
                Count.text = mItemData.MaxNum + "+"; 
            }
        }
    }

    /// <summary>
    /// The marker is a sibling of the icon, so Icon must be assigned; each call re-parents and
    /// restyles it.
    /// </summary>
    private void ShowRedTips()
    {
        if (RedObj == null)
        {
            RedObj = new GameObject();
        }
        RedObj.name = "RedObj";
        RedObj.transform.SetParent(Icon.transform.parent);
        // Adding a UI Image also gives the object a RectTransform, which the next line reads.
        Image image = Util.TryAddComponent<Image>(RedObj);
        RectTransform tf = RedObj.transform.GetComponent<RectTransform>();
        tf.anchorMax = new Vector2(0.5f, 0.5f);
        tf.anchorMin = new Vector2(0.5f, 0.5f);
        tf.pivot = new Vector2(0.5f, 0.5f);
        // Anchored at the centre with an offset of (40, 40), the dot sits toward the upper right.
        tf.anchoredPosition = new Vector3(40, 40, 0);
        image.transform.localScale = Vector3.one;
        image.sprite = ResourceManager.LoadSprite("redtips");
        image.SetNativeSize();
        RedObj.SetActive(true);
    }

    private void HideRedTips()
    {
        if (RedObj != null)
        {
            RedObj.SetActive(false);
        }
    }
    /// <summary>
    /// Same pattern as the red dot, but centred on the icon with the "ui_junjichu" sprite.
    /// </summary>
    private void ShowJunJiChu()
    {
        if (Junjichu == null)
        {
            Junjichu = new GameObject();
        }
        Junjichu.name = "Junjichu";
        Junjichu.transform.SetParent(Icon.transform.parent);
        Image image = Util.TryAddComponent<Image>(Junjichu);
        RectTransform tf = Junjichu.transform.GetComponent<RectTransform>();
        tf.anchorMax = new Vector2(0.5f, 0.5f);
        tf.anchorMin = new Vector2(0.5f, 0.5f);
        tf.pivot = new Vector2(0.5f, 0.5f);
        tf.anchoredPosition = new Vector3(0, 0, 0);
        image.transform.localScale = Vector3.one;
        image.sprite = ResourceManager.LoadSprite("ui_junjichu");
        image.SetNativeSize();
        Junjichu.SetActive(true);
    }

    /// <summary>
    /// 隐藏军机处标示
    /// </summary>
    private void HideJunJiChu()
    {
        if (Junjichu != null)
        {
            Junjichu.SetActive(false);
        }
    }

    /// <summary>
    /// 显示捕捉物 奖励中的bao
    /// </summary>
    private void ShowBaobaoUI()
    {
        // Same pattern as the red dot, centred, with the "baobao" sprite; it is shown for
        // catchable enemies.
        if (Baobaoobj == null)
        {
            Baobaoobj = new GameObject();
        }
        Baobaoobj.name = "baobao";
        Baobaoobj.transform.SetParent(Icon.transform.parent);
        Image image = Util.TryAddComponent<Image>(Baobaoobj);
        RectTransform tf = Baobaoobj.transform.GetComponent<RectTransform>();
        tf.anchorMax = new Vector2(0.5f, 0.5f);
        tf.anchorMin = new Vector2(0.5f, 0.5f);
        tf.pivot = new Vector2(0.5f, 0.5f);
        tf.anchoredPosition = new Vector3(0, 0, 0);
        image.transform.localScale = Vector3.one;
        image.sprite = ResourceManager.LoadSprite("baobao");
        image.SetNativeSize();
        Baobaoobj.SetActive(true);
    }

    /// <summary>
    /// 隐藏捕捉物 奖励中的bao
    /// </summary>
    private void HideBaobaoUI()
    {
        if (Baobaoobj != null)
        {
            Baobaoobj.SetActive(false);
        }
    }
}
