/*
 * Shows one item in an NGUI inventory slot. Each initializer stores the item's index, id and
 * count, then calls the Set* helpers, which draw the quality frame, icon, count, enchant and
 * strength labels and the status marks. A press held on this object for more than 0.2 seconds is
 * caught through the global UICamera.onPress hook and checked in Update, which then builds or
 * reuses a tooltip. Releasing, or pressing anywhere else, destroys the tooltip. Update also shows
 * queued floating tip labels one every 0.2 seconds. Set-bonus effects are spawned per icon, and
 * their trail style is chosen from four static slots shared by all icons.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using LanteDex;

public class ItemIcon : MonoBehaviour
{
	[SerializeField] private UISprite m_Background;
	[SerializeField] private UITexture m_SpriteIcon;
	[SerializeField] private UISprite m_SpritePatch;
	[SerializeField] private UISprite m_SpriteFocus;
	[SerializeField] private UISprite m_SpriteSelect;
	[SerializeField] private UISprite m_SpriteCanComposed;
	[SerializeField] private UILabel  m_LabelNum;
	[SerializeField] private UILabel m_LabelEnchant;

	[SerializeField] UILabel m_LabelStrength;
	[SerializeField] private UISprite m_SpriteNumBk;
	[SerializeField] private UISprite m_SpriteEnchantBk;
    [SerializeField] private UISprite m_SpriteUnequipMark;
	[SerializeField] private ItemTips _itemTip;
	[SerializeField] GameObject _SetEffect;	
	[SerializeField] UILabel  m_LabelTips;
    [SerializeField] UILabel m_LabelShowName;

	[SerializeField] UISprite m_SpritePowerUp;
	[SerializeField] GameObject m_GoodEquipMark;	//没穿戴并且有更强的装备的时候出现

	[SerializeField] GameObject ArrayOneDecompose;
	[SerializeField] GameObject ArrayTwoDecompose;
	[SerializeField] GameObject _ExpEffect;
	[SerializeField] GameObject m_LabelComposeUse;
	[SerializeField] GameObject _ObtaionMark;
	/// <summary>
	/// Row quality-1 serves qualities 1 to 5. Column 0 is the frame sprite, and column 1 is the
	/// backing sprite for the count and enchant labels.
	/// </summary>
	private static string[,] qualityImage = new string[,]{
															{"kuangbai", "kuangbai_a"}, 
															{"kuanglv", "kuanglv_a"},
															{"kuanglan", "kuanglan_a"},
 															{"kuangzhi", "kuangzhi_a"},
															{"kuangcheng", "kuangcheng_a"},
														  };

	/// <summary>
	/// Frame sprites for items of type Hero, indexed by quality-1 like the rows of qualityImage.
	/// </summary>
	private static string[] HeroqualityImage = new string[]{
															"kuangbai", 
															"XYkuanglv",
															"YXkuanglan",
 															"XYkuangzhi",
															"YXkuanghuang",
														  };

	public delegate void DelegateIcon(ItemIcon icon);
	public delegate void DelegateDouble(ItemIcon icon);
	public DelegateIcon DelegateClick;
	public DelegateDouble DelegateDoubleClick;

	public delegate void OnpressHandler(bool Ispress,ItemIcon icon);
	public OnpressHandler OnDelegatePress;

	/// <summary>
	/// A value of -1 means the icon has no bag index, and IsEmpty tests for it. Only the CItem
	/// initializers, Empty and NotShowBg write it, so an icon filled by item id keeps its earlier
	/// index.
	/// </summary>
	private int m_Index = -1;
	/// <summary>
	/// Set only by HeroInit and passed to the tooltip when a bag item is found.
	/// </summary>
	private int m_FormationIndex;
	public int m_ItemId;
	private int m_ItemNum;
	private int m_EnchantLv;
	private ItemTips _CurItemTip;
	private bool _IsCanComposed;

	/// <summary>
	/// Tip texts added by ShowTips; UpdateTips turns them into labels one at a time.
	/// </summary>
	private Queue<string> m_ShowTips = new Queue<string>();
	/// <summary>
	/// Floating tip labels spawned by UpdateTips. OnDisable destroys them.
	/// </summary>
	private List<GameObject> _listGo = new List<GameObject>();

	#region 套装特效优化
	/// <summary>
	/// Next slot of _setIds to overwrite when a new set id arrives. It wraps from 3 back to 0.
	/// </summary>
	private static int _setIdCount = 0;
	
	/// <summary>
	/// Set ids that hold trail styles 0 to 3. The array is static, so every icon shares the same
	/// mapping until ClearSetStyle runs.
	/// </summary>
	private static int[] _setIds = new int[4];
	#endregion

	#region Public Property
	public bool IsCanComposed
	{
		get{return _IsCanComposed;}
	}

	private GameObject _objSetEffect;
	bool _toolTipSwitch = true;
	public bool ToolTipSwitch 
	{
		set
		{
			_toolTipSwitch = value;
		}
	}

	public int EnchantLv
	{ 
		get{return this.m_EnchantLv;}
	}

	#endregion

	/// <summary>
	/// Starts at the 0.2-second spacing so the first queued tip appears at once.
	/// </summary>
	private float totalTipTime = 0.2f;

	private void Start()
	{
		// Double clicks come through UIEventListener, while single clicks arrive through the
		// OnClick message.
		UIEventListener.Get(this.gameObject).onDoubleClick += OnBtnDoubleClick;
	}
	void OnEnable()
	{
		// This hook reports presses on every object, so a press elsewhere can also close this
		// icon's tooltip.
		UICamera.onPress += onTooltip;
	}
	/// <summary>
	/// NGUI press message for this object only; it is forwarded to whoever set OnDelegatePress.
	/// </summary>
	void OnPress(bool isPress)
	{
		if(null != OnDelegatePress)
			OnDelegatePress(isPress,this);
	}
	void OnDisable()
	{
		// Unsubscribing here keeps the global hook from calling a disabled icon.
		UICamera.onPress -= onTooltip;
        for (int i = 0; i < _listGo.Count; i++)
        {
            if (null != _listGo[i])
            {
                GameObject.Destroy(_listGo[i]);
            }
        }

        _listGo.Clear();
        // Hides the tooltip but keeps it for reuse; OnDestroy, OnDrag and onTooltip are where it
        // gets destroyed.
        MTExtensions.SetActiveEx(_CurItemTip, false);
    }

	private void OnDestroy()
	{
		if (null != _CurItemTip)
		{
			GameObject.Destroy(_CurItemTip.gameObject);
		}
	}

	/// <summary>
	/// Time the press began, in unscaled time. Zero means no press is waiting to open a tooltip.
	/// </summary>
	float pressTime;
	bool _isEat;
	private void Update()
	{
		// Opens a tooltip once the press has lasted over 0.2 seconds, unless SetCanShowTip(true)
		// blocked it. For example, a press at t=5.0 opens it on the first frame after t=5.2.
		if (pressTime > 0 &&  !_isEat && (Time.unscaledTime-pressTime) > 0.2f)
		{
			// Cleared before the checks below, so each press tries at most once even when one of
			// them returns early.
			pressTime = 0;
			if (null == _itemTip)
			{
				return;
			}

			ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(m_ItemId);
			if (null == itemData)
				return;

			// The tooltip is placed using this widget and the camera above it. Without both, no
			// tooltip is shown.
			Camera com = this.gameObject.GetComponentInParent<Camera>();
            
            if(null == com)
				return;

            UIWidget widget = this.gameObject.GetComponent("UIWidget") as UIWidget;

            if(null == widget)
				return;

			if (null == _CurItemTip)
			{
				// Created once from the prefab and reused until one of the destroy paths removes
				// it.
				_CurItemTip = GameObject.Instantiate(_itemTip) as ItemTips;
			}

			_CurItemTip.transform.localScale = Vector3.one;
			CItem item = null;
			// For another player's equipment the local bag is not searched, so the tooltip is
			// built from the item id and count.
			if(!IsOtherEquip)
			{
				item = PlayerData.Instance.GetItemFromIndex(m_Index);
			}
		
			// A bag miss also falls back to the id-based tooltip. Otherwise the full item is shown
			// along with m_FormationIndex.
			if(null == item)
			{
				_CurItemTip.Init(this.ItemId, widget, com,m_ItemNum); 
			}else
			{
				_CurItemTip.Init(item,widget,com,m_FormationIndex);
			}
            MTExtensions.SetActiveEx(_CurItemTip, true);

		}
		UpdateTips();
	}

	void UpdateTips()
	{
		if (m_ShowTips.Count > 0)
		{
			// Spacing works as a countdown. For example, with three queued tips, the first appears
			// at 0.2 and the counter drops to 0. The next appears once about 0.2 seconds of
			// deltaTime have built up again.
			if (totalTipTime >= 0.2f)
			{
				totalTipTime -= 0.2f;
				UILabel obj = GameObject.Instantiate(m_LabelTips) as UILabel;
                obj.transform.InitParentAndTransform(this.transform);
                obj.SetTextEx(m_ShowTips.Dequeue());
                MTExtensions.SetActiveEx(obj, true);
                _listGo.Add(obj.gameObject);
			}
			totalTipTime += Time.deltaTime;
		} else
		{
			// An empty queue resets the counter, so the next tip after a pause appears at once.
			totalTipTime = 0.2f;
		}
	}
	#region Public Property
	public int Index
	{
		get{return this.m_Index;}
	}

	public int ItemId
	{
		get{return this.m_ItemId;}
	}
	#endregion
	 bool IsOtherEquip = false;
	public void SetisOtherEquip(bool value)
	{
		IsOtherEquip = value;
	}
	/// <summary>
	/// Fills the icon from a bag item. If the player has more equipped pieces than DecomposeCount,
	/// the icon is forced gray. It also shows the array mark for the current PvE array: ArrayTwo
	/// when PvEArray is 1, otherwise ArrayOne.
	/// </summary>
	public void Init(CItem item, bool ItemGray = false,bool HaveMorePowerfulEquip = false,int DecomposeCount = 0,int nowEquipNum = 0)
	{
        // Both array marks are cleared before the null check, so a null item still loses them.
        MTExtensions.SetActiveEx(ArrayTwoDecompose, false);
        MTExtensions.SetActiveEx(ArrayOneDecompose, false);
		if (null == item)
		{
			return;	
		}
		IsOtherEquip = false;
		if(nowEquipNum > DecomposeCount)
		{
			ItemGray = true;
            MTExtensions.SetActiveEx(ArrayOneDecompose, PlayerData.Instance.PvEArray != 1);
            MTExtensions.SetActiveEx(ArrayTwoDecompose, PlayerData.Instance.PvEArray == 1);
                
		}
         MTExtensions.SetActiveEx(m_LabelComposeUse,false);
		m_Index = (int)item.Index;
		m_ItemId = (int)item.ItemID;
		m_ItemNum = (int)item.ItemNum;
        MTExtensions.SetActiveEx(m_GoodEquipMark,false);

		SetIcon(item.Icon, ItemGray);
		SetQuality(item.Quality, ItemGray, item.Kind);
		SetPatch(item.ComposeNum > 0);
		SetNum((int)item.ItemNum);
		SetEnchant((int)item.EnchantLv);
        if (item.Kind == ItemType.Jewel)
        {//珠宝
            SetStrenthLv((int)item.reCoinJewelInfo.strengthLv);
        }
        else if (item.Kind == ItemType.Amulet)
        {//符印
            // Amulets show the rank from their amulet table entry as the level. If that entry is
            // missing, the method returns here, and the better-gear mark, background and set
            // effect keep their earlier state.
            AmuletData amuletData = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex((int)item.RelicInfo.relicindex);
            if (null == amuletData)
                return;
            SetStrenthLv(amuletData.Rank);
        }
        else
        {
            SetStrenthLv((int)item.StrengthLv);
        }
        if(HaveMorePowerfulEquip)
			 MTExtensions.SetActiveEx(m_GoodEquipMark,true);
		// 装备栏可能有套装按钮的，所以： 在这里显示出Background.
		m_Background.SetActiveEx(true);
		DestorySetEffect();
	}
	/// <summary>
	/// Turns both array marks and the gray state on or off, then hides the mark for the other
	/// array. Any array other than MainArray and PVPFiveArray keeps both marks.
	/// </summary>
	public void SetItemArrayFlag(bool value,enumArray array)
	{
        MTExtensions.SetActiveEx(ArrayTwoDecompose, value);
        MTExtensions.SetActiveEx(ArrayOneDecompose, value);
		SetIconToGray(value);
		if(array == enumArray.MainArray)
		{
             MTExtensions.SetActiveEx(ArrayTwoDecompose,false);
		}else if(array == enumArray.PVPFiveArray)
		{
             MTExtensions.SetActiveEx(ArrayOneDecompose,false);
		}
	}
	/// <summary>
	/// Lets a caller broadcast a selection to many icons; only the icon whose bag index matches
	/// changes its highlight.
	/// </summary>
	public void OnItemSelect(int index, bool value)
	{
		if (this.m_Index != index)
		{
			return;
		}
		SetSelect(value);
	}

	/// <summary>
	/// Same as the bag-item Init without the decompose marks or the Jewel and Amulet level rules.
	/// It also records the formation index for the tooltip.
	/// </summary>
	public void HeroInit(CItem item,int FormationIndex, bool ItemGray = false)
	{
		if (null == item)
		{
			return;	
		}
		m_FormationIndex = FormationIndex;
		IsOtherEquip = false;
		m_Index = (int)item.Index;
		m_ItemId = (int)item.ItemID;
		m_ItemNum = (int)item.ItemNum;
        MTExtensions.SetActiveEx(m_GoodEquipMark,false);

		SetIcon(item.Icon, ItemGray);
		SetQuality(item.Quality, ItemGray, item.Kind);
		SetPatch(item.ComposeNum > 0);
		SetNum((int)item.ItemNum);
		SetEnchant((int)item.EnchantLv);
		SetStrenthLv((int)item.StrengthLv);
		m_Background.SetActiveEx(true);
        MTExtensions.SetActiveEx(m_LabelComposeUse,false);
		DestorySetEffect();
	}

	/// <summary>
	/// Like Init, but reads icon and quality from the item table. When RedNum is true, the strength
	/// number is drawn in red.
	/// </summary>
	public void EnchantStrengthInit(CItem info,bool RedNum)
	{
		if (null == info)
		{
			return;
		}
         MTExtensions.SetActiveEx(m_LabelComposeUse,false);
		ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData((int)info.ItemID);
		if (item == null)
		{
			return;
		}
		IsOtherEquip = false;
		this.m_Index = (int)info.Index;
		this.m_ItemId = (int)info.ItemID;
		this.m_ItemNum = (int)(info.ItemNum);
        MTExtensions.SetActiveEx(m_GoodEquipMark,false);
		SetIcon(item.Icon);
		SetQuality(item.Quality, false, item.Kind);
		SetPatch(item.ComposeNum > 0);
		SetNum((int)info.ItemNum);
		SetEnchant((int)info.EnchantLv);
		SetStrenthLv((int)info.StrengthLv,RedNum);

		// 装备栏可能有套装按钮的，所以： 在这里显示出Background.
		m_Background.SetActiveEx(true);
		DestorySetEffect();
	}
	
	/// <summary>
	/// Fills the icon from a table id with no bag item. m_Index is left as it was, so a hold-press
	/// tooltip uses the id and count.
	/// </summary>
	public void Init(int itemId, int num = 0, int level = 0)
	{
		ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
		if (item == null)
		{
			return;
		}
		IsOtherEquip = false;
		this.m_ItemId = itemId;
		this.m_ItemNum = num;
         MTExtensions.SetActiveEx(m_LabelComposeUse,false);
         MTExtensions.SetActiveEx(m_GoodEquipMark,false);
		SetIcon(item.Icon);
		SetQuality(item.Quality, false, item.Kind);
		SetPatch(item.ComposeNum > 0);
		SetNum(num);
		SetEnchant(0);
		SetStrenthLv(level);
		// No item has id -1, so the name label ends up hidden.
		SetName(-1);
		DestorySetEffect();
	}
	/// <summary>
	/// 符石材料item的刷新
	/// </summary>
	/// <param name="itemId">道具ID</param>
	/// <param name="num">数量</param>
	/// <param name="ShowMark">显示符印前及需要的标志</param>
	/// <param name="ShowObtaion">符印获取的方式 自己做的一个小标志</param>
	public void InitAmuletMaterial(int itemId,int num = 0,bool ShowMark= false,bool ShowObtaion = false)
	{
		ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
		if (item == null)
		{
			return;
		}
		IsOtherEquip = false;
		this.m_ItemId = itemId;
		this.m_ItemNum = num;
        // The better-equipment mark is reused here as the amulet-needed mark.
        MTExtensions.SetActiveEx(m_GoodEquipMark, ShowMark);
        MTExtensions.SetActiveEx(_ObtaionMark, ShowObtaion);
         MTExtensions.SetActiveEx(m_LabelComposeUse,false);
		SetIcon(item.Icon);
		SetQuality(item.Quality, false, item.Kind);
		SetPatch(item.ComposeNum > 0);
		SetNum(num);
		SetEnchant(0);
		SetStrenthLv(0);
		SetName(-1);
		DestorySetEffect();
	}

	/// <summary>
	/// 商城礼包专用 只是为了不显示名字
	/// </summary>
	/// <param name="itemId"></param>
	/// <param name="num"></param>
	/// <param name="gray"></param>
	public void InitCompose(int itemId, int num = 0, bool gray = false, bool ShowUse = false)
	{
		ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
		if (item == null)
		{
			return;
		}
		IsOtherEquip = false;
		this.m_ItemId = itemId;
		this.m_ItemNum = num;
        MTExtensions.SetActiveEx(m_LabelComposeUse,ShowUse);
        MTExtensions.SetActiveEx(m_GoodEquipMark, false);
		SetIcon(item.Icon, gray);
		SetQuality(item.Quality, gray, item.Kind);
		SetPatch(item.ComposeNum > 0);
		SetNum(num);
		SetEnchant(0);
		SetStrenthLv(0);
		SetName(-1);
		DestorySetEffect();
	}

	/// <summary>
	/// Like Init, except the count is drawn with include01, so 0 or less appears in red and 1 is
	/// shown.
	/// </summary>
	public void Init0(CItem item, int num = 0)
	{
		if (null == item)
		{
			return;	
		}
        MTExtensions.SetActiveEx(m_GoodEquipMark,false);
		m_Index = (int)item.Index;
		m_ItemId = (int)item.ItemID;
		m_ItemNum = (int)item.ItemNum;
         MTExtensions.SetActiveEx(m_LabelComposeUse,false);
		IsOtherEquip = false;
		
		
		SetIcon(item.Icon);
		SetQuality(item.Quality, false, item.Kind);
		SetPatch(item.ComposeNum > 0);
		SetNum((int)item.ItemNum, true);
		SetEnchant((int)item.EnchantLv);
		SetStrenthLv((int)item.StrengthLv);
		m_Background.SetActiveEx(true);
		DestorySetEffect();
	}

	/// <summary>
	/// Table-id version of Init0. Here shownum chooses the SetNum mode, and the name label and
	/// background are left unchanged.
	/// </summary>
	public void Init0(int itemId, int num = 0, bool shownum = true)
	{
		ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
		if (item == null)
		{
			return;
		}
		this.m_ItemId = itemId;
		this.m_ItemNum = num;
		IsOtherEquip = false;
		
		
		SetIcon(item.Icon);
         MTExtensions.SetActiveEx(m_LabelComposeUse,false);
		SetQuality(item.Quality, false, item.Kind);
		SetPatch(item.ComposeNum > 0);
		SetNum(num, shownum);
		SetEnchant(0);
		SetStrenthLv(0);
        MTExtensions.SetActiveEx(m_GoodEquipMark, false);
		DestorySetEffect();
	}

	/// <summary>
	/// Stores the compose flag that SetNum also reads. Only true updates the mark here. False
	/// leaves it as it is until the next SetNum.
	/// </summary>
	public void SetComposed(bool value)
	{
		this._IsCanComposed = value;
		if (this._IsCanComposed)
		{
			ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(m_ItemId);
			if (item == null)
			{
				return;
			}
			if (item.ComposeNum > 0)
			{
                // Shown only once the stored count reaches the compose cost. For example, 7 held
                // with a cost of 10 keeps it hidden.
                MTExtensions.SetActiveEx(m_SpriteCanComposed, m_ItemNum >= item.ComposeNum);
			}
		}
	}

	/// <summary>
	/// Sets the same mark as SetComposed, but directly, without checking any count.
	/// </summary>
	public void SetForge(bool value)
	{
        MTExtensions.SetActiveEx(m_SpriteCanComposed, value);
	}

	public void SetIcon(string iconName, bool itemGray = false)
	{
		if (string.IsNullOrEmpty(iconName))
		{
			m_SpriteIcon.SetActiveEx(false);
		}
		else
		{
			m_SpriteIcon.SetActiveEx(true);
			m_SpriteIcon.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(iconName));
			UIGrayController.ToGray(m_SpriteIcon, itemGray);
		}
	}

	public void SetQuality(int quality, bool itemGray = false, ItemType type = ItemType.All)
	{
        // Valid qualities are 1 up to the number of rows (5). Anything else, such as 0, a negative
        // value or 6, falls back to row 0.
        if (quality <= qualityImage.GetLength(0) && quality > 0)
        {
	        if (type == ItemType.Hero)
	        {
				m_Background.SetSpriteEx(HeroqualityImage[quality-1]);
	        }
	        else
	        {
				m_Background.SetSpriteEx(qualityImage[quality - 1, 0]);
	        }
            UIGrayController.ToGray(m_Background, itemGray);

            m_SpriteNumBk.SetSpriteEx(qualityImage[quality - 1, 1]);
            m_SpriteEnchantBk.SetSpriteEx(qualityImage[quality - 1, 1]);
        }
        else
        {
	        if (type == ItemType.Hero)
	        {
		        m_Background.SetSpriteEx( HeroqualityImage[0]);
	        }
	        else
	        {
		        m_Background.SetSpriteEx( qualityImage[0, 0]);
	        }
            UIGrayController.ToGray(m_Background, itemGray);

            // In the fallback, the backing sprites use the frame sprite from column 0, not the
            // column-1 backing sprite.
            m_SpriteNumBk.SetSpriteEx( qualityImage[0, 0]);
            m_SpriteEnchantBk.SetSpriteEx( qualityImage[0, 0]);
        }
	}

	public void SetIconToGray(bool itemGray)
	{
		UIGrayController.ToGray(m_Background, itemGray);
		UIGrayController.ToGray(m_SpriteIcon, itemGray);
	}

    public void SetIconNameColor(Color color)
    {
        m_LabelShowName.SetColorEx(color);
    }

    public void SetNameEffect(UILabel.Effect effect, Color color)
    {
        if (null == m_LabelShowName)
        {
            return;
        }
        m_LabelShowName.effectStyle = effect;
        m_LabelShowName.effectColor = color;
	}

	/// <summary>
	/// When include01 is false, the count is hidden for 1 or less, so a single item shows no
	/// number. When it is true, 0 or less is drawn in red and shown. A positive number only changes
	/// the text, and the label keeps its current visibility.
	/// </summary>
	public void SetNum(int number, bool include01 = false)
	{
		if (!include01)
		{
            m_LabelNum.SetTextEx(number.ToString());
            MTExtensions.SetActiveEx(m_LabelNum,  number > 1);
		}
		else if (number <= 0)
		{
            m_LabelNum.SetTextEx("[ff0000]" + number.ToString() + "[-]");
            MTExtensions.SetActiveEx(m_LabelNum, true);
		}
		else
		{
            m_LabelNum.SetTextEx(number.ToString());
		}


		// The compose mark uses the stored m_ItemNum, not number, so initializers set m_ItemNum
		// before calling this.
		ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(m_ItemId);
		if (item == null)
		{
			return;
		}
		
		if (_IsCanComposed && item.ComposeNum > 0)
		{
            MTExtensions.SetActiveEx(m_SpriteCanComposed, m_ItemNum >= item.ComposeNum);
		} else
		{
            MTExtensions.SetActiveEx(m_SpriteCanComposed, false);			
		}
	}

	public void SetForcus(bool value)
	{
        MTExtensions.SetActiveEx(m_SpriteFocus, value);
	}

	public void SetSelect(bool value)
	{
        MTExtensions.SetActiveEx(m_SpriteSelect, value);
	}

	public void SetPatch(bool value)
	{
        MTExtensions.SetActiveEx(m_SpritePatch, value);
	}
	public void SetPowerUp(bool value)
	{
        MTExtensions.SetActiveEx(m_SpritePowerUp, value);
	}
    public void SetUneuipMark(bool value)
    {
        MTExtensions.SetActiveEx(m_SpriteUnequipMark, value);
    }
	public void SetEnchant(int lv)
	{
		m_EnchantLv = lv;
        m_LabelEnchant.SetTextEx(lv.ToString());
        MTExtensions.SetActiveEx(m_LabelEnchant, lv > 0);
	}

	/// <summary>
	/// The NGUI colour markup draws the "lv" prefix in gold. The label is hidden for levels of 0 or
	/// less.
	/// </summary>
	public void SetStrenthLv(int lv,bool red = false)
	{
		if(!red)
		{
			m_LabelStrength.SetTextEx("[f7c411]lv[-]" + lv.ToString());
		}else
		{
			m_LabelStrength.SetTextEx("[f7c411]lv[-][ff0000]" + lv.ToString() + "[-]");
		}
        MTExtensions.SetActiveEx(m_LabelStrength, lv > 0);
	}

    /// <summary>
    /// Shows the item's table name. An unknown id, such as -1, ends with the label hidden.
    /// </summary>
    public void SetName(int itemId)
    {
        ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
        if (item == null)
        {
           MTExtensions.SetActiveEx(m_LabelShowName, true);
           MTExtensions.SetActiveEx(m_LabelShowName, false);            
            return;
        }
        m_LabelShowName.SetTextEx(item.Name);
        MTExtensions.SetActiveEx(m_LabelShowName, true);
    }

    /// <summary>
    /// Resets to a blank slot with the quality-1 frame. Clearing DelegateClick means clicks on the
    /// blank slot do nothing.
    /// </summary>
    public void Empty()
    {
        m_Index = -1;
        m_ItemId = -1;
        SetIcon(string.Empty);
        SetNum(0);
        SetQuality(1);
        SetPatch(false);
        SetForcus(false);
        SetPowerUp(false);
        SetEnchant(0);
        SetStrenthLv(0);
        SetName(-1);
		DestorySetEffect();
        DelegateClick = null;
    }

	/// <summary>
	/// Like Empty, but hides the frame and better-gear mark. It keeps the click handler and
	/// power-up mark.
	/// </summary>
	public void NotShowBg()
    {
        m_Index = -1;
        m_ItemId = -1;
        SetIcon(string.Empty);
        SetNum(0);
		this.m_Background.SetActiveEx(false);
        SetPatch(false);
        SetForcus(false);
        SetEnchant(0);
        SetStrenthLv(0);
        m_GoodEquipMark.SetActiveEx(false);
		DestorySetEffect();
    }

	public bool IsEmpty()
	{
		return m_Index < 0;
	}

	public void OnClick()
	{
		if (null != DelegateClick)
		{
			DelegateClick(this);
		}
	}

	public void OnBtnDoubleClick(GameObject go)
    {
        if (null != DelegateDoubleClick)
        {
            DelegateDoubleClick(this);
        }
    }

	public void OnDrag()
	{
		if(null != _CurItemTip)
		{
			GameObject.Destroy(_CurItemTip.gameObject);
		}
	}

	/// <summary>
	/// Text rejected by StringHelper.Valid returns false and queues nothing. Otherwise it returns
	/// ret.
	/// </summary>
	public bool ShowTips(string text, bool ret = true)
	{
		if (!StringHelper.Valid(text))
		{
			return false;
		}
		m_ShowTips.Enqueue(text);
		return ret;
	}
	/// <summary>
	/// Runs for presses on any object. A press here starts the timer. A press elsewhere, or a
	/// release here, clears it and destroys this icon's tooltip. With the switch off, none of this
	/// happens.
	/// </summary>
	public void onTooltip(GameObject obj, bool value)
	{
		if (!_toolTipSwitch)return;
		if (value)
		{
			if (obj == gameObject)
			{
				pressTime = Time.unscaledTime;
			}else
			{
				pressTime = 0;
                if (null != _CurItemTip)
                {
                    GameObject.Destroy(_CurItemTip.gameObject);
                }
			}
		}else
		{
			pressTime = 0;
			if(obj == gameObject)
			{
                if (null != _CurItemTip)
                {
                    GameObject.Destroy(_CurItemTip.gameObject);
                }
			}
		}
	}

	/// <summary>
	/// Counts how many of the set's bonus tiers the formation's pieces reach, then shows a trail
	/// with that many parts.
	/// </summary>
	public void ShowSetEffect(CFormation Formation)
	{
		if (null == Formation)
		{
			return;
		}

		EquipData equip = CsharpSingleton<DataLoad>.Instance.GetEquipData(m_ItemId);
		if (null == equip || null == equip.SetAttr)
		{
			return;
		}

		Dictionary<int, List<int>> setDic = Formation.GetSetFromFormation(true);

		int num = 0;
		if (setDic.ContainsKey(equip.SetAttr.SetID))
		{
			int setNum = setDic[equip.SetAttr.SetID].Count;

			EquipSetData data = CsharpSingleton<DataLoad>.Instance.GetEquipSetData(equip.SetAttr.SetID);
			if (null == data)
			{
				return;
			}

			// Each AttrList key is a piece count. For example, keys 2, 4 and 6 with 5 pieces give
			// num 2.
			for (int i = 0; i < data.AttrList.Count; i++)
			{
				KeyValuePair<int, SetAttr> kvp = data.AttrList.ElementAt(i);
				if (setNum >= kvp.Key)
				{
					num++;
				}
			}
		}
		SetEquipeSetEffect(num, equip.SetAttr.SetID);
		return;
	}

	// 预览排队用的
	public void ShowSetEffect(CFormation Formation, CPlayer Player)
	{
		if (null == Formation)
		{
			return;
		}

		EquipData equip = CsharpSingleton<DataLoad>.Instance.GetEquipData(m_ItemId);
		if (null == equip || null == equip.SetAttr)
		{
			return;
		}

		// Same tier count as the overload above, but the set pieces come from the given player's
		// formation.
		Dictionary<int, List<int>> setDic = Formation.GetSetFromFormation(Player, true);

		int num = 0;
		if (setDic.ContainsKey(equip.SetAttr.SetID))
		{
			int setNum = setDic[equip.SetAttr.SetID].Count;

			EquipSetData data = CsharpSingleton<DataLoad>.Instance.GetEquipSetData(equip.SetAttr.SetID);
			if (null == data)
			{
				return;
			}

			for (int i = 0; i < data.AttrList.Count; i++)
			{
				KeyValuePair<int, SetAttr> kvp = data.AttrList.ElementAt(i);
				if (setNum >= kvp.Key)
				{
					num++;
				}
			}
		}
		SetEquipeSetEffect(num, equip.SetAttr.SetID);
		return;
	}

	/// <summary>
	/// 用来判断出套装的数量
	/// </summary>
	/// <param name="SetId"></param>
	/// <param name="CurNum"></param>
	public void ShowSetEffect(int SetId,int CurNum)
	{
		// Counts tiers from a piece count the caller supplies, rather than from a formation.
		int Num = 0;
		EquipSetData data = CsharpSingleton<DataLoad>.Instance.GetEquipSetData(SetId);
		if (null == data)
		{
			return;
		}
		
		for (int i = 0; i < data.AttrList.Count; i++)
		{
			KeyValuePair<int, SetAttr> kvp = data.AttrList.ElementAt(i);
			if (CurNum >= kvp.Key)
			{
				Num ++;
			}
		}

		SetEquipeSetEffect(Num,SetId);
	}

	/// <summary>
	/// A count of zero or less returns early without removing any effect already shown; the
	/// initializers remove it through DestorySetEffect.
	/// </summary>
	private void SetEquipeSetEffect(int Num, int SetId)
	{
		if (Num <= 0)
		{
			return;
		}
		
		if (null == _objSetEffect)
		{
			_objSetEffect = GameObject.Instantiate(_SetEffect) as GameObject;
		}
		// The single effect instance is reparented under this icon and placed slightly up and in
		// front. Its scale is then adjusted with this icon's localScale through MulLocalScale.
		_objSetEffect.transform.parent = transform;
		_objSetEffect.transform.localPosition = new Vector3(0, 0.4f,-10);

        _objSetEffect.transform.MulLocalScale(transform.localScale);

		FxQuadTrail effect = _objSetEffect.GetComponent<FxQuadTrail>();
		if (null != effect)
		{
			// Plays num trail parts, lasting 2, at size 0.3, in a style that icons sharing this
			// set also use.
			effect.Play(Num, 2f, new Vector2(0.3f, 0.3f) , GetStyleFromSetId(SetId));
		}
	}

	private void DestorySetEffect()
	{
		if (null != _objSetEffect)
		{
			GameObject.Destroy(_objSetEffect);
			_objSetEffect = null;
		}
	}

	/// <summary>
	/// Accessing Renderer.material gives each renderer its own material instance. Each call adds to
	/// the current render queue, so the value keeps rising with repeated nonzero calls.
	/// </summary>
	public void SetExpEffectShow(bool value, int addRenderQueue = 0)
	{
        MTExtensions.SetActiveEx(_ExpEffect, value);

		Renderer[] comps = _ExpEffect.GetComponentsInChildren<Renderer>(true);
		foreach (var item in comps)
		{
			item.material.renderQueue += addRenderQueue;
		}
	}

	/// <summary>
	/// True blocks the hold-press tooltip in Update; presses are still tracked.
	/// </summary>
	public void SetCanShowTip(bool value)
	{
		_isEat = value;
	}

	/// <summary>
	/// Empties the four shared style slots and restarts allocation at slot 0.
	/// </summary>
	public static void ClearSetStyle()
	{
		_setIdCount = 0;
		for (int i = 0; i < 4; ++i)
		{
			_setIds[i] = 0;
		}
	}
	
	// 为每个装备效果分配唯一的Style
	private static int GetStyleFromSetId(int setId)
	{
		// A set id already in a slot keeps that slot's style. A new id takes the next slot in
		// turn, replacing its old id. For example, sets A, B, C and D get styles 0 to 3, and a
		// fifth set E replaces A in slot 0 and gets style 0.
		int i = 0;
		for (i = 0; i < 4; ++i)
		{
			if (_setIds[i] == setId)
			{
				return i;
			}
		}
		
		_setIds[_setIdCount] = setId;
		
		int nRes = _setIdCount;
		if (++_setIdCount > 3)
		{
			_setIdCount = 0;
		} 
		
		return nRes;
	}
}
