/*
 * Holds the logged-in player's client-side state as one lazily created PlayerData derived from
 * CPlayer, along with the login and update handling for several feature singletons.
 * OnMsgClientInit loads the full login snapshot, and the overloaded Process methods apply later
 * server results. Both write fields here and in the per-feature CsharpSingleton objects, then fire
 * static delegates so listeners can react. The query methods combine this state with DataLoad rows
 * and enumValue constants to answer game questions: regenerated stamina, VIP package limits,
 * equipment choices, dungeon progress and attribute text. Destroy discards the instance and the
 * feature singletons, and Logout clears rank caches before the platform logout.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using clientmsg;

/// <summary>
/// Builds on CPlayer, which supplies Level, Vip, ItemList, m_ArrayList, MasterList, RetinueList,
/// ParseAttribute and the hero lookups used throughout.
/// </summary>
public class PlayerData : CPlayer
{
	/// <summary>
	/// Backing field for Instance; it is null until the first access and again after Destroy.
	/// </summary>
	static PlayerData s_Instance;
	public const int SEEKPETNUM = 3;	//寻宝宠物数

	public ObscuredInt RoleExp;//经验
	/// <summary>
	/// Stored stamina as last reported by the server at ActionUpdateTime; callers read the
	/// regenerated value through Action instead.
	/// </summary>
	ObscuredInt _Action;
	public DateTime ActionUpdateTime;//体力上次更新时间
	public ObscuredInt MaxStorageNum;//储存单元数量
	public ObscuredInt Money;			//金币数量
	public ObscuredInt Diamond;			//钻石数量
	public ObscuredInt DiamondGachaNum;
	public ObscuredInt DiamondGacha10Num;
	public ObscuredInt MoneyGachaNum;
	public ObscuredInt MoneyGacha10Num;
	public ObscuredInt _Pay;
	public ObscuredInt BuyBreadTimes;
	public ObscuredInt JewelPower;
	public ObscuredInt BuyMoneyTimes;
	public ObscuredInt Honor;				//荣誉币
	public ObscuredInt SignNum;			//签到次数
	public ObscuredInt RandomBossID;		//随机BossID（不是boss本身的ID，boss是职业ID）
	public DateTime RandomBossTime;		//随机boss更新时间
	public DateTime SecretShopTime;		//神秘商店时间
	public DateTime SignTime;
	public DateTime ShutupTime;
	/// <summary>
	/// Owned head-frame ids; OnMsgClientInit appends to this list and adds 0 when it would
	/// otherwise stay empty.
	/// </summary>
	public List<int> FrameList = new List<int>();
	public CPraiseTrample m_PraiseTrample;
	PayRebate m_PayRebate;				//充值返利tip
	public ObscuredInt SignVipLevel;		//Vip等级/

	public Dictionary<int, CTask> m_MainTask = new Dictionary<int, CTask>();				//主任务
	public Dictionary<int, CTask> m_DailyTask = new Dictionary<int, CTask>();			//每日任务
	public CDailyRecord m_DailyRecord = new CDailyRecord();		//日常完成记录
	public CHistoryRecord m_HistoryRecord = new CHistoryRecord();		//总计记录

	public List<uint> m_StarAwardList = new List<uint>();				//星星奖励
	/// <summary>
	/// One entry is appended per claim, so an id can appear several times; GetVipPurchaseLeftTimes
	/// counts these entries per package Group.
	/// </summary>
	public List<int> m_VipAwardList = new List<int>();				//vip礼包奖励

	/// <summary>
	/// One CShop per shop type, replaced whole by the login snapshot and by msgCommShopRes.
	/// </summary>
	Dictionary<clientmsg.enumShopType, CShop> m_Shop = new Dictionary<clientmsg.enumShopType, CShop>();      //商店信息
	
	public DateTime ReceiveMonthCard;			//领取月卡日期
	public DateTime MonthCardTime;				//月卡到期时间

	/// <summary>
	/// Integer-keyed string store loaded from the newbie_guide list at login; GetExtraData and
	/// SetExtraData only touch this local copy.
	/// </summary>
	Dictionary<int, string> m_ExtraData = new Dictionary<int, string>();
	
	/// <summary>
	/// ProductNo values (not platform product ids) of products already paid for, kept without
	/// duplicates.
	/// </summary>
	List<int> _listPayedProductNo = new List<int>();

	/// <summary>
	/// msgNotifyPay messages appended once a payment has been fully applied.
	/// </summary>
	public List<clientmsg.msgNotifyPay> PayList = new List<clientmsg.msgNotifyPay>();

	public PlayerData()
	{
	}

	#region 属性

	#region 充值返利

	public PayRebate PayRebate
	{
		get { return m_PayRebate; }
	}

	#endregion

	/// <summary>
	/// Creates the shared PlayerData on first access; many methods here call through Instance, so
	/// they read this same object.
	/// </summary>
	public static PlayerData Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new PlayerData();
			}
			return s_Instance;
		}
	}
	public static void Destroy()
	{
		// Nulling the field means the next Instance access builds an empty PlayerData, while the
		// calls below reset each feature's own singleton.
		s_Instance = null;
		
		CsharpSingleton<ChatData>.Destroy();        //聊天
		CsharpSingleton<GuildData>.Destroy();       //军团
		CsharpSingleton<Maildata>.Destroy();        //邮件
		CsharpSingleton<ArenaData>.Destroy();       //竞技场
		CsharpSingleton<FriendData>.Destroy();      //好友
		CsharpSingleton<TowerData>.Destroy();       //爬塔
		CsharpSingleton<SiegeData>.Destroy();       //世界BOSS
		CsharpSingleton<GachaDate>.Destroy();       //抽卡
		CsharpSingleton<ActivityData>.Destroy();    //活动
		CsharpSingleton<PetData>.Destroy();         //宠物
		CsharpSingleton<GlobalSet>.Destroy();       //全局设置
		CsharpSingleton<GuildAuctionData>.Destroy();    //军团拍卖
		CsharpSingleton<HandbookingerData>.Destroy();   //图鉴
		CsharpSingleton<FarmData>.Destroy();            //农场
		CsharpSingleton<AchievementData>.Destroy();     //成就
		COCData.Destroy();                              //攻城战
		CsharpSingleton<EncounterData>.Destroy();       //奇遇
		CsharpSingleton<ChallengeData>.Destroy();       //挑战场
	}
	#endregion

	#region 事件与回调
	/// <summary>
	/// Callback signatures for the static hooks below.
	/// </summary>
	public delegate void DelegateInt(int value);
	public delegate void DelegateBool(bool value);
	public delegate void DelegateIntInt(int a, int b);
	public delegate void DelegateStringBool(string str, bool value);
	public delegate void DelegateIntBool(int a, bool value);
	public delegate void DelegateVoid();
	public delegate void DelegateArrayIntPartInt(int arrayIndex, int arrayPos, clientmsg.enumPartsType part, int itemIndex);
	public delegate void DelegateHeroLevelExp(int index, int oldLevel, int oldExp, int newLevel, int newExp);
	public delegate void DelegateHeroStarExp(int index, int oldJob, int newJob);
	public delegate void DelegateItem(CItem item);
	public delegate void DelegateRefreshPay();

	/// <summary>
	/// Static single-slot hooks set by listeners; each is null-checked and invoked after the
	/// matching state change. Because they are static, Destroy does not clear them.
	/// </summary>
	public static DelegateInt DelegateUpdatePower;
	public static DelegateIntInt DelegateUpdateArrayExp;
	public static DelegateInt DelegateVIPLevelUp;
	public static DelegateInt DelegateGetVIPlvAward;
	public static DelegateArrayIntPartInt DelegateEquipPutOn;
	public static DelegateArrayIntPartInt DelegateEquipTakeOff;
	public static DelegateItem DelegateItemGain;
	public static DelegateItem DelegateItemUpdate;
	public static DelegateInt DelegateItemLost;
	public static DelegateHeroLevelExp DelegateUpdateLevel;
	public static DelegateHeroStarExp DelegateUpdateStar;
	public static DelegateVoid DelegateSecretShop;
	public static DelegateVoid DelegateRefeshResoure;
	public static DelegateVoid DelegateRandomBoss;
	public static DelegateVoid DelegateUpdateArray;
	public static DelegateVoid DelegateTaskDateUpdate;
	public static DelegateInt DelegateLevelRest;
	public static DelegateIntBool DelegateClickPraise;
	public static DelegateInt DelegatePayRebate;
	public static DelegateRefreshPay DelegateRefreshVipPay;

	/// <summary>
	/// Forwards CPlayer's power-update notice for one hero to DelegateUpdatePower when a listener
	/// is set.
	/// </summary>
	public override void UpdatePower(int heroIndex)
	{
		if (DelegateUpdatePower != null)
		{
			DelegateUpdatePower(heroIndex);
		}
	}
	#endregion

	#region 更新数据

	#region 排序
	public void SortArray(ref List<CFormation> m_lst)
	{
		// Sorts slots by their heroes' Position, ascending, in place. At equal Position the slot
		// with the earlier UpTime has its key lowered by one and sorts first. A slot whose hero
		// can't be resolved compares as equal.
		m_lst.Sort((a, b) =>
		{
			CHero ha = Instance.GetRoleAttribute(a.HeroIndex);
			if (ha == null)
			{
				return 0;
			}
			
			int la = ha.Position;
			CHero hb = Instance.GetRoleAttribute(b.HeroIndex);
			if (hb == null)
			{
				return 0;
			}
			
			int lb = hb.Position;
			if (la == lb)
			{
				if (a.UpTime < b.UpTime)
				{
					la -= 1;
				}
				else if (a.UpTime > b.UpTime)
				{
					lb -= 1;
				}
			}
			
			// Example: both Positions are 2 and a.UpTime is earlier, so la=1 and lb=2; the result
			// is -1 and a goes first.
			return (int)(la - lb);
		});
	}
	#endregion

	//重置购买礼包
	public void ResetVippackage()
	{
		// Removes every claimed id whose package type is Type_3, giving those groups their
		// purchases back; the daily clear message calls this.
		m_VipAwardList.RemoveAll(IsDayliyReset);
	}
	/// <summary>
	/// True only for ids that have a VipPackageAward row with Type Type_3; unknown ids stay in the
	/// list.
	/// </summary>
	bool IsDayliyReset(int AwardId)
	{
		VipPackageAward temp = CsharpSingleton<DataLoad>.Instance.GetVIPAward(AwardId);
		if (temp == null)
		{
			return false;
		}
		
		if (temp.Type == VipPackageAward.Type_3)
		{
			return true;
		}
		
		return false;
	}
	#endregion

	#region 对应服务器原始数据的属性
	/// <summary>
	/// Current stamina including regeneration since ActionUpdateTime. One point is gained per
	/// enumValue("Action") seconds, capped at the level's ActionMax. A stored value already above
	/// the cap is returned unchanged, and without a LevelupExp row no regeneration is added.
	/// </summary>
	public int Action
	{
		get
		{
			LevelupExp lv = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(this.Level);
			if (lv == null)
			{
				return (int)this._Action;
			}
			else
			{
				if (this._Action > lv.ActionMax)
				{
					return (int)this._Action;
				}

				TimeSpan span = DateTimeHelper.Now - this.ActionUpdateTime;
				// Example: stored 50, cap 100, interval 360 s, 3600 s elapsed: 3600/360 = 10,
				// giving 60. Integer division drops a partly elapsed interval.
				return Mathf.Min((int)this._Action + (int)span.TotalSeconds / CsharpSingleton<DataLoad>.Instance.enumValue("Action"), lv.ActionMax);
			}
		}
	}
	#endregion
	#region 简化的属性

	#region 上阵下阵判断
	public bool IsOnArray(int heroId)
	{
		// Only formation indices 1 and 2 are checked; other entries of m_ArrayList are not
		// searched.
		if (this.IsOnArray(heroId, 1))
		{
			return true;
		}
		if (this.IsOnArray(heroId, 2))
		{
			return true;
		}
		return false;
	}
	public bool IsOnArray(int heroId, int arrayIndex)
	{
		// False when the formation index has no entry. Masters are stored as negative indices (see
		// msgUserSetFormationRes), so heroId must use the same sign to match.
		if (!this.m_ArrayList.ContainsKey(arrayIndex))
		{
			return false;
		}
		foreach (KeyValuePair<int, CFormation> kv in this.m_ArrayList[arrayIndex])
		{
			if (kv.Value.HeroIndex == heroId)
			{
				return true;
			}
		}
		return false;
	}
	#endregion

	#region 是否显示首充

	public bool IsShowFirstPay(int star)
	{
		// The tip shows only at or above the PayTip level, for a star value below 3, and while
		// extra-data key 77 is blank; any non-blank value there hides it.
		if (Level < CsharpSingleton<DataLoad>.Instance.enumValue("PayTip"))
		{
			return false;
		}
		
		if (star >= 3)
		{
			return false;
		}
		
		string s = GetExtraData(77);
		if (!StringHelper.IsNullOrBlank(s))
		{
			return false;
		}
		
		return true;
	}

	#endregion

	#region 判断章节是否开启
	public bool IsChapterOpen(int ChapterId, EctypeType typeModel)
	{
		// The chapter counts as open when the first ectype in DataLoad's sorted list has a
		// LevelLimit not above the player's level; a null list, an empty list or a null first
		// entry all mean closed.
		List<Ectype> dataList = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromChapter(ChapterId, typeModel);
		if (dataList == null)
		{
			return false;
		}
		
		if (dataList.Count <= 0)
		{
			return false;
		}
		
		if (dataList[0] == null)
		{
			return false;
		}
		
		if (dataList[0].LevelLimit > Instance.Level)
		{
			return false;
		}
		return true;
	}

	#endregion

	#region 体力购买次数
	public bool IsActionBuy()
	{
		// Allowed purchases are the VIP row's PurchaseFrequency plus any positive activity
		// multiple, truncated to int. Example: 5 + 2.0 with 6 already bought leaves 1, so true;
		// with 7 bought it is false. No VIP row means false.
		VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(Instance.Vip);
		if (vip == null)
		{
			return false;
		}
		int num = vip.PurchaseFrequency;
		float multiple = CsharpSingleton<ActivityData>.Instance.GetMultipleFromType(clientmsg.EventType.EventType_ActionBuyCountAdd);
		if (multiple > 0)
		{
			num += (int)multiple;
		}
		return num - (int)Instance.BuyBreadTimes > 0;
	}

	#endregion

	//vip礼包剩余购买次数小于等于0返回true
	public bool IsVipAwardAllGained(int AwardID)
	{
		// Unknown award ids count as fully taken. getNum equals the number of recorded claims in
		// the award's group, so the result turns true once the left times reach zero or less.
		// Example: limit 3 and two claims give left 1 and getNum 2, so false; a third claim makes
		// it true.
		VipPackageAward Award = CsharpSingleton<DataLoad>.Instance.GetVIPAward(AwardID);
		if (Award == null)
		{
			return true;
		}
		
		int getNum = Award.PurchaseLimit - GetVipPurchaseLeftTimes(AwardID);
		if (getNum >= Award.PurchaseLimit)
		{
			return true;
		}
		return false;
	}
	public bool IsHaveVipAwards()
	{
		// True when any VIP level from 0 up to the current Vip, inclusive, has a free-drop package
		// with purchases still left.
		for (int i = 0; i <= Vip; i++)
		{
			if (IsVipLvAwardGained(i))
			{
				return true;
			}
		}
		return false;
	}
	public bool IsVipLvAwardGained(int Viplv)
	{
		// Returns true when the level's FreeDrop package exists and IsVipAwardAllGained is false
		// for it, meaning something can still be claimed; a missing VIP row or FreeDrop gives
		// false.
		VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(Viplv);
		if (vip == null)
		{
			return false;
		}
		
		VipPackageAward award = vip.FreeDrop;
		if (award != null)
		{
			if (!IsVipAwardAllGained(award.AwardID))
			{
				return true;
			}
		}

		return false;
	}
	#region 月卡
	public bool IsHaveMonthCardAward()
	{
		// Claimable while MonthCardTime has not passed (TotalDays >= 0) and the last receipt was
		// not on today's date according to DateTimeHelper.SameDate.
		if ((Instance.MonthCardTime - DateTimeHelper.Now).TotalDays >= 0
		    && !DateTimeHelper.SameDate(Instance.ReceiveMonthCard, DateTimeHelper.Now))
		{
			return true;
		}
		return false;
	}
	#endregion

	//是否充值过ProductNo的商品
	public bool IsPayProductedFromNo(int productNo)
	{
		// Matches on ProductNo, not on the platform product id; the list is filled from Pay rows
		// at login and in msgNotifyPay.
		return _listPayedProductNo.Contains(productNo);
	}
	#region 充值返利
	public bool IsHavePayRebate
	{
		get
		{
			// Stays false until a PayRebate object exists, and only the two pay-rebate Process
			// overloads create one.
			if (m_PayRebate == null)
			{
				return false;
			}
			return m_PayRebate.IsPayRebate;
		}
	}
	#endregion

	//判断添加是否还有次数
	public bool IsRandomBossDailyPass()
	{
		// True while today's random-boss pass total is below ExtraEctypeLimit; example: with a
		// limit of 3, two passes give true and three give false.
		int number = GetDaliyRandomBossPassCount();
		int pass = CsharpSingleton<DataLoad>.Instance.enumValue("ExtraEctypeLimit");
		if (number < pass )
		{
			return true;
		}
		return false;
	}
	//判断boss是否还有时间
	public bool IsRandomBossTimeLimit()
	{
		// The remaining window is RandomBossTime plus ExtraTime seconds, minus now; a positive
		// result means the boss is still available.
		TimeSpan span = RandomBossTime - DateTimeHelper.Now + new TimeSpan(0, 0, CsharpSingleton<DataLoad>.Instance.enumValue("ExtraTime"));
		if (span.TotalSeconds > 0)
		{
			return true;
		}
		return false;
	}
	#region 点赞踩的判断
	public bool IsDailyClickPraise()
	{
		// True when the last praise time falls on today's date; false if no praise-trample record
		// has ever been received.
		if (m_PraiseTrample == null)
		{
			return false;
		}
		return DateTimeHelper.SameDate(DateTimeHelper.Now, m_PraiseTrample.ClickPraiseTime);
	}
	public bool IsDailyClickTrample()
	{
		// Same check against the last trample time.
		if (m_PraiseTrample == null)
		{
			return false;
		}
		return DateTimeHelper.SameDate(DateTimeHelper.Now, m_PraiseTrample.ClickTrampleTime);
	}
	#endregion

	#region 天赋技能的开启
	public bool IsTalentSkillOpen()
	{
		// Three conditions must all hold: the player level is at least TalentLevel and at least
		// MasterUnlock, and the unlock ectype has at least one star. The unlock ectype is
		// MasterUnlockEctype1 for camp BL and MasterUnlockEctype2 for every other camp.
		int unlock = 0;
		if (Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL)
		{
			unlock = CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlockEctype1");
		}
		else
		{
			unlock = CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlockEctype2");
		}
		bool canUnlock = Instance.GetLevelStars(unlock) > 0;
		bool levelOpen = Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlock");
		
		if (Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("TalentLevel") || !canUnlock || !levelOpen)
		{
			return false;
		}
		return true;
	}
	#endregion

	#region vip购买相关
	//剩下批次购买次数
	public int GetVipPurchaseLeftTimes(int AwardID)
	{
		// Unknown award ids give 0. Otherwise the method counts recorded claims whose package
		// shares this award's Group and subtracts that count from PurchaseLimit; example: limit 2
		// with two claims in the group gives 0. The result goes negative if more claims are
		// recorded than the limit.
		VipPackageAward temp = CsharpSingleton<DataLoad>.Instance.GetVIPAward(AwardID);
		if (temp == null)
		{
			return 0;
		}
		int num = 0;
		for (int i = 0; i < m_VipAwardList.Count; i++)
		{
			VipPackageAward tempAward = CsharpSingleton<DataLoad>.Instance.GetVIPAward(m_VipAwardList[i]);
			if (tempAward == null)
			{
				continue;
			}
			
			if (temp.Group == tempAward.Group)
			{
				num++;
			}
		}
		return (temp.PurchaseLimit - num);
	}
	#endregion

	#region 装备相关
	//没有穿戴的装备与护符
	public Dictionary<int, CItem> GetEquipExcludeArrayAndAmulet(int arrayIndex, int heroindex)
	{
		// Builds a map keyed by grid id of bag items not worn in formation arrayIndex. It keeps
		// all equipment, plus amulets whose first AmuletData row lists heroindex in
		// PorfessionalNeed; amulets without data rows are skipped.
		Dictionary<int, CItem> temp = new Dictionary<int, CItem>();
		foreach (KeyValuePair<int, CItem> kv in this.ItemList)
		{
			//过滤掉已穿戴的装备
			if (this.IsPutOnArray(kv.Key, arrayIndex))
			{
				continue;
			}
			if (kv.Value.Kind == ItemType.Equip)
			{
				temp[kv.Key] = kv.Value;
			}
			if (kv.Value.Kind == ItemType.Amulet)
			{
				List<AmuletData> datas = CsharpSingleton<DataLoad>.Instance.GetAmuletListByItemID((int)kv.Value.ItemID);
				if (ListHelper.IsNullOrEmpty(datas))
				{
					continue;
				}
				if (datas[0].PorfessionalNeed.Contains(heroindex))
				{
					temp[kv.Key] = kv.Value;
				}
			}
		}
		return temp;
	}

	//没有穿戴装备
	public Dictionary<int, CItem> GetEquipExcludeArray(int arrayIndex)
	{
		// Same worn-item filter as the amulet variant, but only equipment is kept.
		Dictionary<int, CItem> temp = new Dictionary<int, CItem>();
		foreach (KeyValuePair<int, CItem> kv in this.ItemList)
		{
			//过滤掉已穿戴的装备
			if (this.IsPutOnArray(kv.Key, arrayIndex))
			{
				continue;
			}
			if (kv.Value.Kind == ItemType.Equip)
			{
				temp[kv.Key] = kv.Value;
			}
		}
		return temp;
	}

	//获取背包与指定部位的装备
	public List<CItem> GetEquipFromBagByPart(clientmsg.enumPartsType Part, enumArray arryType)
	{
		List<CItem> temps = new List<CItem>();
		foreach (KeyValuePair<int, CItem> item in this.ItemList)
		{
			#region 判断是否在已上阵装备中
			// MainArray excludes items worn in the current PvE formation and PVPFiveArray excludes
			// those in the PvP formation; any other enum value excludes nothing.
			if (arryType == enumArray.MainArray)
			{
				if (IsPutOnArray(item.Key, this.PvEArray))
				{
					continue;
				}
			}
			else if (arryType == enumArray.PVPFiveArray)
			{
				if (IsPutOnArray(item.Key, this.PvPArray))
				{
					continue;
				}
			}
			#endregion
			
			// Items without EquipData are skipped; the rest are matched to Part by their
			// EquipType.
			EquipData data = item.Value.EquipData;
			if (data == null)
			{
				continue;
			}
			if (data.EquipType == (int)Part)
			{
				temps.Add(item.Value);
			}
		}
		// Highest Power comes first, because the comparer returns B minus A.
		temps.Sort((A, B) =>
			{
				return B.Power() - A.Power();
			});
		return temps;
	}

	//从数据档获取推荐装备
	public List<CItem> GetRecommendEquipFromData(clientmsg.enumPartsType Part, enumArray arryType)
	{
		List<CItem> temps = new List<CItem>();
		// Candidates come from DataLoad's recommended equipment list, filtered by part and sorted
		// by Power descending like the bag version; an empty source returns an empty list.
		List<CItem> recommendList = new List<CItem>(CsharpSingleton<DataLoad>.Instance.GetAllRecommendEquip());
		if (recommendList.Count == 0)
		{
			return temps;
		}

		foreach (CItem item in recommendList)
		{
			
			EquipData data = item.EquipData;
			if (data == null)
			{
				continue;
			}
			if (data.EquipType == (int)Part)
			{
				temps.Add(item);
			}
		}
		temps.Sort((A, B) =>
		{
			return B.Power() - A.Power();
		});
		return temps;
	}

	public CItem GetOneKeyChangeEquip(clientmsg.enumPartsType Part, enumArray arryType, CItem itemself, CHero hero)
	{
		// Picks the best bag item for Part among those the hero's level allows, or returns null if
		// none is left. With nothing equipped, every such item is a candidate. Otherwise
		// lower-quality items drop out and higher-quality items always stay. At equal quality, if
		// the worn item matches the hero's job location, only matching items with more Power stay;
		// if not, matching items or items with more Power stay.
		List<CItem> temps = GetEquipFromBagByPart(Part, arryType);
		if (ListHelper.IsNullOrEmpty(temps))
		{
			return null;
		}
		//移除等级高的装备
		temps.RemoveAll((item) =>
		{
			// Every item here has EquipData, because GetEquipFromBagByPart skips items without it.
			return item.EquipData.LevelNeed > hero.Level;
		});
		if (itemself != null)
		{
			List<CItem> temps2 = new List<CItem>();
			//移除品质比原来差的装备
			
			temps.RemoveAll((item) =>
			{
				return item.ItemData.Quality < itemself.ItemData.Quality;
			});
			// isNormal is true when the worn item matches the hero's job location.
			bool isNormal = itemself.IsContainProJob(hero.Job.JobLoaction);
			foreach (CItem item in temps)
			{
				//比原来高的装备
				if (item.ItemData.Quality > itemself.ItemData.Quality)
				{
					temps2.Add(item);
				}
				else if (isNormal)//穿戴原来的装备为专用装备时
				{
					//比原来高的专属装备
					if (item.IsContainProJob(hero.Job.JobLoaction) && item.Power() > itemself.Power())
					{
						temps2.Add(item);
					}
				}
				else
				{
					//专用装备
					if (item.IsContainProJob(hero.Job.JobLoaction))
					{
						temps2.Add(item);
					}
						//比原来高的装备
					else if (item.Power() > itemself.Power())
					{
						temps2.Add(item);
					}

				}
				
			}
			
			//清除之前数据
			temps.Clear();
			temps.AddRange(temps2);
		}
		//1) 优先专属装备   否则品质最高    否则战斗力最高     否则层级最高 
		temps.Sort((A, B) =>
		{
			// The score tiers are Quality*100000, a job match +10000, higher Power +1000, and
			// finally the item Index. Example: A has quality 3, no match, more Power and Index 12,
			// scoring 301012; B has quality 3, a match and Index 5, scoring 310005, so B is
			// picked.
			int scoreA = (int)A.Index;
			int scoreB = (int)B.Index;
			scoreA += A.ItemData.Quality * 100000;
			scoreB += B.ItemData.Quality * 100000;
			scoreA += A.IsContainProJob(hero.Job.JobLoaction) ? 10000 : 0;
			scoreB += B.IsContainProJob(hero.Job.JobLoaction) ? 10000 : 0;
			if (A.Power() > B.Power())
			{
				scoreA += 1000;
			}
			else if (A.Power() < B.Power())
			{
				scoreB += 1000;
			}
			// Sorts by descending score, so the best candidate ends up at index 0.
			return scoreB - scoreA;
		});
		if (ListHelper.IsNullOrEmpty(temps))
		{
			return null;
		}
		return temps[0];
	}

	public int GetEctypeArrayPower()
	{
		// Sums the Power of heroes in EctypeArray, resolving each one through the current PvE
		// formation index; heroes that can't be resolved add nothing.
		int allPower = 0;
		foreach (KeyValuePair<int, CFormation> kv in EctypeArray)
		{
			CHero hero = GetRoleAttribute(kv.Value.HeroIndex, PlayerData.Instance.PvEArray);
			if (hero == null)
			{
				continue;
			}
			
			allPower += (int)hero.Power;
		}
		return allPower;
	}
	public int GetArenaArrayPower()
	{
		// Same sum for ArenaArray, using the current PvP formation index.
		int allPower = 0;
		foreach (KeyValuePair<int, CFormation> kv in ArenaArray)
		{
			CHero hero = GetRoleAttribute(kv.Value.HeroIndex, PlayerData.Instance.PvPArray);
			if (hero == null)
			{
				continue;
			}
			
			allPower += (int)hero.Power;
		}
		return allPower;
	}

	#endregion

	#region 商店相关
	public CShop GetShop(clientmsg.enumShopType type)
	{
		// Returns null when no shop of that type has been received yet.
		CShop shop = null;
		if (m_Shop.TryGetValue(type, out shop))
		{
			return shop;
		}
		return null;
	}
	#endregion

	#region 账号金钱相关

	#region 资源相关
	//钻石 金币 荣誉，军团，攻城战功勋
	public int GetCoin(clientmsg.ResourceType type)
	{
		// Diamond, Money and Honor come from this object, guild contribution from GuildData and
		// conquer points from COCData; any other resource type yields 0.
		if (type == clientmsg.ResourceType.ResourceType_DIAMOND)
		{
			return (int)Diamond;
		}
		if (type == clientmsg.ResourceType.ResourceType_MONEY)
		{
			return (int)Money;
		}
		if (type == clientmsg.ResourceType.ResourceType_HONOR)
		{
			return (int)Honor;
		}
		if (type == clientmsg.ResourceType.ResourceType_GUILD)
		{
			return CsharpSingleton<GuildData>.Instance.Contribute;
		}
		if (type == clientmsg.ResourceType.ResourceType_CONQUER)
		{
			return COCData.Instance.Conquer;
		}
		return 0;
	}
	#endregion

	#endregion

	#region 任务相关
	public CTask GetTask(int taskId)
	{
		// Main tasks are searched first, then daily tasks, so an id present in both returns the
		// main task.
		CTask task = null;
		if (m_MainTask.TryGetValue(taskId, out task))
		{
			return task;
		}
		if (m_DailyTask.TryGetValue(taskId, out task))
		{
			return task;
		}
		return null;
	}
	#endregion

	#region 副本相关
	//某个副本今天的挑战次数
	public int GetLevelDailyPassCount(int ectypeId)
	{
		CLevelRecord levelRecord = null;
		// Today's pass count for one ectype, taken from the daily record; 0 if it has no record
		// today.
		if (m_DailyRecord.LevelData.TryGetValue(ectypeId, out levelRecord))
		{
			return levelRecord.PassCount;
		}
		return 0;
	}
	//随机boss今天的挑战次数
	public int GetDaliyRandomBossPassCount()
	{
		// Sums today's passes over every ectype whose data type is RandomBoss; records without
		// ectype data are ignored.
		int allnumber = 0;
		foreach (KeyValuePair<int, CLevelRecord> kv in Instance.m_DailyRecord.LevelData)
		{
			Ectype data = CsharpSingleton<DataLoad>.Instance.GetEctype(kv.Value.LevelID);
			if (data == null)
			{
				continue;
			}
			if (data.ectypeType == EctypeType.RandomBoss)
			{
				allnumber += kv.Value.PassCount;
			}
		}
		return allnumber;
	}
	//某个副本的星星数
	public int GetLevelStars(int ectypeId)
	{
		CLevelRecord levelRecord = null;
		// Star count from the all-time record, or 0 when the ectype was never cleared;
		// IsTalentSkillOpen treats 0 as locked.
		if (m_HistoryRecord.LevelData.TryGetValue(ectypeId, out levelRecord))
		{
			return levelRecord.Star;
		}
		return 0;
	}

	//某个副本的要挑战最大数
	public int GetChallengeValue(int ectypeId)
	{
		CLevelRecord levelRecord = null;
		if (m_HistoryRecord.LevelData.TryGetValue(ectypeId, out levelRecord))
		{
			return levelRecord.ChallengeValue;
		}
		return 0;
	}
	#endregion

	#region 临时数据存储
	public string GetExtraData(int key)
	{
		// Missing keys return an empty string, so callers test the result with
		// StringHelper.IsNullOrBlank.
		string ret = string.Empty;
		if (m_ExtraData.TryGetValue(key, out ret))
		{
			return ret;
		}
		return string.Empty;
	}

	public void SetExtraData(int key, string value)
	{
		// Writes only the local copy; SkipGuide shows how a value is also stored on the server
		// with NetMsg.SendExtraData.
		m_ExtraData[key] = value;
	}
	#endregion

	#region 新手引导相关

	public bool IsSkipGuide
	{
		get
		{
			// Any non-blank value at key 3 counts as skipped.
			return !StringHelper.IsNullOrBlank(this.GetExtraData(3));
		}
	}

	//跳过新手
	public void SkipGuide()
	{
		// If the guide is already skipped, nothing is stored or sent again.
		if (IsSkipGuide)
		{
			return;
		}
		// The value is set locally first, so IsSkipGuide is true at once, and then sent to the
		// server.
		Instance.SetExtraData(3, "True");
		NetMsg.Instance.SendExtraData(3, "True", enumNewbieGuideTag.enumNewbieGuideTag_NONE);
	}

	#endregion

	#region 最新进度的普通副本

	public int GetLastNormalLevel(bool IsJudgeOpen = false)
	{
		// Finds the furthest normal ectype in the sorted list that has any all-time record and
		// returns the next one. With no such record it returns the first, past the end the last,
		// and for a null list 0. When IsJudgeOpen is false, the index then steps back while the
		// ectype's LevelLimit is above the player's level, stopping at 0.
		List<Ectype> templist = CsharpSingleton<DataLoad>.Instance.GetNormalEctypeSort();
		if (templist == null)
		{
			return 0;
		}
		List<int> listEntype = new List<int>();
		
		for (int i = 0; i < templist.Count; i++)
		{
			listEntype.Add(templist[i].ectypeId);
		}
		
		int sstempIndex = -1;
		
		foreach (KeyValuePair<int, CLevelRecord> kv in m_HistoryRecord.LevelData)
		{
			// IndexOf returns -1 for record keys that are not normal ectypes, so they never raise
			// sstempIndex.
			if (listEntype.IndexOf(kv.Key) > sstempIndex)
			{
				sstempIndex = listEntype.IndexOf(kv.Key);
			}
		}
		
		if (sstempIndex < 0)
		{
			return listEntype[0];
		}
		else
		{
			sstempIndex++;
			if (sstempIndex >= listEntype.Count)
			{
				return listEntype[listEntype.Count - 1];
			}
			else
			{
				if (!IsJudgeOpen)
				{
					// Example: sorted ids A, B, C, D with records for A and B: index 1 becomes 2
					// (C). If C needs level 20 and the player is level 15, the loop steps back to
					// B, provided B's limit is 15 or lower.
					for (; templist[sstempIndex].LevelLimit > Instance.Level; sstempIndex--)
					{
						if (sstempIndex == 0)
						{
							break;
						}
					}
				}

				return listEntype[sstempIndex];
			}
		}
	}
	#endregion

	#region 最新进度的精英副本
	public int GetLastEliteLevel(bool IsJudgeOpen = false)
	{
		// Same progression rule as GetLastNormalLevel, applied to the elite list; null entries are
		// left out when the id list is built.
		List<Ectype> templist = CsharpSingleton<DataLoad>.Instance.GetEliteEctypeSort();
		if (templist == null)
		{
			return 0;
		}
		List<int> listEntype = new List<int>();
		foreach (Ectype e in templist)
		{
			if (e == null)
			{
				continue;
			}
			listEntype.Add(e.ectypeId);
		}
		int sstempIndex = -1;
		
		foreach (KeyValuePair<int, CLevelRecord> kv in m_HistoryRecord.LevelData)
		{
			if (listEntype.IndexOf(kv.Key) > sstempIndex)
			{
				sstempIndex = listEntype.IndexOf(kv.Key);
			}
		}
		
		if (sstempIndex < 0)
		{
			return listEntype[0];
		}
		else
		{
			sstempIndex++;
			if (sstempIndex >= listEntype.Count)
			{
				return listEntype[listEntype.Count - 1];
			}
			else
			{
				if (!IsJudgeOpen)
				{
					for (; templist[sstempIndex].LevelLimit > Instance.Level; sstempIndex--)
					{
						if (sstempIndex == 0)
						{
							break;
						}
					}
				}
				return listEntype[sstempIndex];
			}
		}
	}
	#endregion

	public TimeSpan GetSecretAppearTime()
	{
		// Time left until the secret shop window ends: SecretShopTime plus HideShopTime seconds,
		// minus now. The result goes negative after the window; an ArgumentOutOfRangeException
		// while building it yields TimeSpan.Zero.
		int appearTime = CsharpSingleton<DataLoad>.Instance.enumValue("HideShopTime");
		try
		{
			return SecretShopTime - DateTimeHelper.Now + new TimeSpan(0, 0, appearTime);
		}
		catch (ArgumentOutOfRangeException)
		{
		}
		return TimeSpan.Zero;
	}

	public string CombineAttrString(int strengthLv, clientmsg.enumPartsType part, int itemId, int enchantLv,
		EquipEnchantData enchantData, CFormation m_Formation)
	{
		float EnchantPercent = 0;
		// Builds the multi-line attribute text for one equipment item at strengthLv and enchantLv;
		// a null m_Formation, item data or equipment data gives an empty string.
		if ( m_Formation == null )
		{
			return string.Empty;
		}
		ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
		if (itemData == null)
		{
			return string.Empty;
		}

		EquipData euqipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(itemId);
		if (euqipData == null)
		{
			return string.Empty;
		}

		EquipStrengthData data1 = CsharpSingleton<DataLoad>.Instance.GetEquipStrengthData(itemData.ItemId, strengthLv);
		// With no strength row at this level: at level 0 the base stats are listed, and at any
		// other level the text is just "Max".
		if (data1 == null)
		{
			//待升级的装备数据
			if (strengthLv == 0)
			{
				string strChg = string.Empty;

				// The level-1 row decides which attributes are listed, but the numbers shown are
				// the base equipment values.
				EquipStrengthData data2 = CsharpSingleton<DataLoad>.Instance.GetEquipStrengthData(itemData.ItemId, strengthLv + 1);
				if (data2 == null)
				{
					return strChg;
				}
				if (data2.MaxHp > 0)
				{
					strChg += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData1") + euqipData.MaxHp.ToString() + "\n";
				}
				if (data2.PhyAtk > 0)
				{
					strChg += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData2") + euqipData.PhyAtk.ToString() + "\n";
				}
				if (data2.MagAtk > 0)
				{
					strChg += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData3") + euqipData.MagAtk.ToString() + "\n";
				}
				if (data2.PhyDef > 0)
				{
					strChg += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData4") + euqipData.PhyDef.ToString() + "\n";
				}
				if (data2.MagDef > 0)
				{
					strChg += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData5") + euqipData.MagDef.ToString() + "\n";
				}
				if (data2.PhyCritHit > 0)
				{
					// Rate values are divided by 100 before formatting, so a stored 250 is shown
					// as 2.5 followed by the percent sign.
					strChg += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData6") + StringHelper.FormatEx("{0:0.##％}", euqipData.PhyCritHit/100f) + "\n";
				}
				if (data2.MagCritHit > 0)
				{
					strChg += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData7") + StringHelper.FormatEx("{0:0.##％}", euqipData.MagCritHit/100f) + "\n";
				}
				if (data2.Hit > 0)
				{
					strChg += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData8") + StringHelper.FormatEx("{0:0.##％}", euqipData.Hit/100f) + "\n";
				}
				if (data2.Dodge > 0)
				{
					strChg += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData9") + StringHelper.FormatEx("{0:0.##％}", euqipData.Dodge/100f) + "\n";
				}

				return PSFunction.GetMergeAttrDesc(strChg + CombineEnchantString(enchantLv, enchantData));
			}

			return "Max";
		}

		// The enchant bonus is the sum of the first enchantLv ratios divided by 10000; ratios 500
		// and 300 at enchantLv 2 give 800/10000 = 0.08. If enchantLv is above the ratio count, the
		// bonus stays 0.
		if (enchantLv > 0)
		{
			if (enchantLv <= enchantData.m_lstEnchantRation.Count)
			{
				for (int i = 0; i < enchantLv; ++i)
				{
					EnchantPercent += enchantData.m_lstEnchantRation[i];
				}
			}


			if (EnchantPercent > 0)
			{
				EnchantPercent /= (100*100);
			}
		}

		string str = string.Empty;

		if (data1.MaxHp > 0)
		{
			// The shown value is the base plus the strength value scaled by the enchant bonus,
			// truncated; example: base PhyAtk 100, strength 50 and bonus 0.08 give 100 + 54 = 154.
			str += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData1") + ((int)(euqipData.MaxHp + data1.MaxHp * (1 + EnchantPercent))).ToString() + "\n";
		}
		if (data1.PhyAtk > 0)
		{
			str += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData2") + ((int)(euqipData.PhyAtk + data1.PhyAtk * (1 + EnchantPercent))).ToString() + "\n";
		}
		if (data1.MagAtk > 0)
		{
			str += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData3") + ((int)(euqipData.MagAtk + data1.MagAtk * (1 + EnchantPercent))).ToString() + "\n";
		}
		if (data1.PhyDef > 0)
		{
			str += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData4") + ((int)(euqipData.PhyDef + data1.PhyDef * (1 + EnchantPercent))).ToString() + "\n";
		}
		if (data1.MagDef > 0)
		{
			str += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData5") + ((int)(euqipData.MagDef + data1.MagDef * (1 + EnchantPercent))).ToString() + "\n";
		}
		if (data1.PhyCritHit > 0)
		{
			// Rate lines add up the same way, then truncate and divide by 100: 120 + 80*1.08 =
			// 206.4, truncated to 206, shown as 2.06.
			str += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData6") + StringHelper.FormatEx("{0:0.###％}", (int)(euqipData.PhyCritHit + data1.PhyCritHit * (1 + EnchantPercent))/100.0f) + "\n";
		}
		if (data1.MagCritHit > 0)
		{
			str += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData7") + StringHelper.FormatEx("{0:0.##％}", (int)(euqipData.MagCritHit + data1.MagCritHit * (1 + EnchantPercent))/100.0f) + "\n";
		}
		if (data1.Hit > 0)
		{
			str += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData8") + StringHelper.FormatEx("{0:0.##％}", (int)(euqipData.Hit + data1.Hit * (1 + EnchantPercent))/100.0f) + "\n";
		}
		if (data1.Dodge > 0)
		{
			str += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData9") + StringHelper.FormatEx("{0:0.##％}", (int)(euqipData.Dodge + data1.Dodge * (1 + EnchantPercent))/100.0f) + "\n";
		}

		// The enchant lines are appended before PSFunction.GetMergeAttrDesc receives the whole
		// text.
		return PSFunction.GetMergeAttrDesc(str + CombineEnchantString(enchantLv, enchantData));
	}

	string CombineEnchantString(int enchantLv, EquipEnchantData enchantData)
	{
		// Totals the enchant values per attribute over the unlocked slots: slot n counts when
		// enchantLv is above n-1, up to five slots. Slots with the same attribute add up, so
		// Attack 10 in slot 1 and Attack 20 in slot 2 at enchantLv 2 give one Attack entry of 30.
		string strEnchant = string.Empty;
		
		// Attr1 is seeded with 0, so its line is produced even at enchantLv 0, with the value 0.
		Dictionary<int, int> dicEnchata = new Dictionary<int, int>
		{
			{enchantData.EnchantAttr1, 0}
		};

		if (enchantLv > 0)
		{
			if (dicEnchata.ContainsKey(enchantData.EnchantAttr1))
			{
				dicEnchata[enchantData.EnchantAttr1] += enchantData.EnchantValue1;
			}
			else
			{
				dicEnchata[enchantData.EnchantAttr1] = enchantData.EnchantValue1;
			}
		}
		
		if (enchantLv > 1)
		{
			if (dicEnchata.ContainsKey(enchantData.EnchantAttr2))
			{
				dicEnchata[enchantData.EnchantAttr2] += enchantData.EnchantValue2;
			}
			else
			{
				dicEnchata[enchantData.EnchantAttr2] = enchantData.EnchantValue2;
			}
		}
		
		if (enchantLv > 2)
		{
			if (dicEnchata.ContainsKey(enchantData.EnchantAttr3))
			{
				dicEnchata[enchantData.EnchantAttr3] += enchantData.EnchantValue3;
			}
			else
			{
				dicEnchata[enchantData.EnchantAttr3] = enchantData.EnchantValue3;
			}
		}
		
		if (enchantLv > 3)
		{
			if (dicEnchata.ContainsKey(enchantData.EnchantAttr4))
			{
				dicEnchata[enchantData.EnchantAttr4] += enchantData.EnchantValue4;
			}
			else
			{
				dicEnchata[enchantData.EnchantAttr4] = enchantData.EnchantValue4;
			}
		}
		
		if (enchantLv > 4)
		{
			if (dicEnchata.ContainsKey(enchantData.EnchantAttr5))
			{
				dicEnchata[enchantData.EnchantAttr5] += enchantData.EnchantValue5;
			}
			else
			{
				dicEnchata[enchantData.EnchantAttr5] = enchantData.EnchantValue5;
			}
		}
		
		foreach (var kv in dicEnchata)
		{
			strEnchant += CombineSingleAttr(kv.Key, kv.Value);
		}
		
		return strEnchant;
	}

	string CombineSingleAttr(int attr, int value)
	{
		// PhysicalCritical, Attack and Defense each expand into a physical line and a magic line
		// with the same value; other attributes are described by ItemHelper.
		string temp = string.Empty;
		if (attr == (int)EquipAttrType.PhysicalCritical)
		{
			// Example: a value of 150 is shown as 1.5 with the percent sign on both the physical
			// and the magic crit line.
			temp += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData6") + StringHelper.FormatEx("{0:0.##％}", value/100.0f) + "\n";
			temp += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData7") + StringHelper.FormatEx("{0:0.##％}", value/100.0f) + "\n";
			return temp;
		}
		if (attr == (int)EquipAttrType.Attack)
		{
			temp += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData2") + value.ToString() + "\n";
			temp += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData3") + value.ToString() + "\n";
			return temp;
		}
		if (attr == (int)EquipAttrType.Defense)
		{
			temp += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData4") + value.ToString() + "\n";
			temp += CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData5") + value.ToString() + "\n";
			return temp;
		}
		temp += ItemHelper.GetItemEquipSingleAttrValueDes((EquipAttrType)attr, value, string.Empty, false);
		return temp;
	}

	//退出游戏
	public void Logout()
	{
		// Empties the guild rank, player rank and refresh-time tables held by RankData.
		CsharpSingleton<RankData>.Instance.m_DicGuildRank.Clear();
		CsharpSingleton<RankData>.Instance.m_DicPlayerRank.Clear();
		CsharpSingleton<RankData>.Instance.m_DicRefreshTime.Clear();

		// For accounts flagged IsSyrimexAccount, IsReLogin is set before the platform logout.
		if (CsharpSingleton<LoginData>.Instance.IsSyrimexAccount)
		{
			CsharpSingleton<LoginData>.Instance.IsReLogin = true;
		}

		// The platform logout comes first, then the exit submission for the role.
		PlatformFactory.User.Logout();
		PlatformFactory.User.SubmitLoginGameRole(PlatformSubmitType.Exit);
	}
	#endregion

	#region 处理服务器消息

	#region clientinit

	public void OnMsgClientInit(clientmsg.ClientInit msg)
	{
		// Applies the full login snapshot; unless both charinfo and allinfo are present, nothing
		// changes. This object's fields are set first. Each feature block then writes into its own
		// singleton, mostly guarded by a null check on its sub-message.
		if (msg.charinfo == null)
		{
			return;
		}
		
		if (msg.allinfo == null)
		{
			return;
		}
		
		// InitCharInfo fills the inherited CPlayer fields before ResetTeamLevel and the
		// assignments below run.
		this.InitCharInfo(msg.charinfo);
		SceneCommon.Instance.ResetTeamLevel();
		CsharpSingleton<LoginData>.Instance.Account = msg.charinfo.user_account;
		this.RoleExp = (ObscuredInt)msg.charinfo.role_exp;
		// Stored stamina and its timestamp are set together, because Action regenerates from that
		// pair.
		this._Action = (ObscuredInt)msg.charinfo.action;
		this.MaxStorageNum = (ObscuredInt)msg.charinfo.max_storage_num;
		this.Diamond = (ObscuredInt)msg.charinfo.diamond;
		this.Money = (ObscuredInt)msg.charinfo.money;
		this.DiamondGachaNum = (ObscuredInt)msg.charinfo.diamondgachanum;
		this.DiamondGacha10Num = (ObscuredInt)msg.charinfo.diamondgacha10num;
		this.MoneyGachaNum = (ObscuredInt)msg.charinfo.moneygachanum;
		this.MoneyGacha10Num = (ObscuredInt)msg.charinfo.moneygacha10num;
		this._Pay = (ObscuredInt)msg.charinfo.pay;
		this.ActionUpdateTime = DateTimeHelper.FromTimestamp(msg.allinfo.action_check_time);
		this.ShutupTime = DateTimeHelper.FromTimestamp(msg.charinfo.shutup_time);

		if (msg.allinfo.player_jewel_info != null)
		{
			this.JewelPower = (ObscuredInt)msg.allinfo.player_jewel_info.jewelPower;
		}

		#region 成就初始化
		if (msg.allinfo.achievement_info != null)
		{
			CsharpSingleton<AchievementData>.Instance.m_lstAchievementAlredyFinish.Clear();
			CsharpSingleton<AchievementData>.Instance.m_lstAchievementAwardAlreadyGet.Clear();
			CsharpSingleton<AchievementData>.Instance.m_AchievementPoint = msg.allinfo.achievement_info.point;

			//已完成的成就
			foreach (UInt32 achievementId in msg.allinfo.achievement_info.lstAlreadyAchievement)
			{
				CsharpSingleton<AchievementData>.Instance.m_lstAchievementAlredyFinish.Add((int)achievementId);
			}

			//已领取的成就奖励
			CsharpSingleton<AchievementData>.Instance.m_lstAchievementAwardAlreadyGet.AddRange(msg.allinfo.achievement_info.lstAlreadyGradeShopAward);
		}
		#endregion
		if (msg.allinfo.wing != null)
		{
			//翅膀
			this.WingID = (int)msg.allinfo.wing.wing_id;
			this.ShowWing = msg.allinfo.wing.show;
		}

		#region 宣言
		// Only the first BOSS-type declaration is kept.
		foreach (clientmsg.CharDeclaration declaration in msg.allinfo.char_declaration)
		{
			if (declaration.type == clientmsg.DeclarationType.DeclarationType_BOSS)
			{
				this.Decharation = declaration.text;
				break;
			}
		}
		#endregion

		#region 神秘商店
		if (msg.allinfo.char_common_data != null)
		{
			this.BuyMoneyTimes = (ObscuredInt)msg.allinfo.char_common_data.buy_money_num;
			this.BuyBreadTimes = (ObscuredInt)msg.allinfo.char_common_data.buy_action_num;
			this.RandomBossID = (ObscuredInt)msg.allinfo.char_common_data.random_boss_ectype;
			CsharpSingleton<ActivityData>.Instance.Share = msg.allinfo.char_common_data.weixin;
			this.RandomBossTime = DateTimeHelper.FromTimestamp(msg.allinfo.char_common_data.random_boss_time);
			this.SecretShopTime = DateTimeHelper.FromTimestamp(msg.allinfo.char_common_data.secretshop_time);
			int m;
			// fb_data entries are keyed by char_id in FriendData.m_WrestleData, so a later entry
			// overwrites an earlier one with the same id.
			for (m = 0; m < msg.allinfo.char_common_data.fb_data.Count; m++)
			{
				CsharpSingleton<FriendData>.Instance.m_WrestleData[(int)msg.allinfo.char_common_data.fb_data[m].char_id] = msg.allinfo.char_common_data.fb_data[m];
			}
		}
		#endregion

		#region 章节星星奖励
		if (msg.allinfo.chapter_star_award_info != null)
		{
			this.m_StarAwardList.Clear();
			this.m_StarAwardList.AddRange(msg.allinfo.chapter_star_award_info.lstInfo);
		}
		#endregion

		#region 军队竞技
		if (msg.allinfo.pvp_ranking != null)
		{
			this.Honor = (ObscuredInt)msg.allinfo.pvp_ranking.honor;
			foreach (clientmsg.PVPData pvpData in msg.allinfo.pvp_ranking.pvpdata)
			{
				if (pvpData.rank_type == clientmsg.CharacterOrder.FivePVPOrder)
				{
					//当前排名
					CsharpSingleton<ArenaData>.Instance.m_SelfRank = (int)pvpData.ranking;
					//史上最高排名
					CsharpSingleton<ArenaData>.Instance.m_HistoryMasterRank = (int)pvpData.max_ranking;
					//每天挑战次数
					CsharpSingleton<ArenaData>.Instance.m_FightNum = (int)pvpData.pvp_num;
					//挑战cd时间
					CsharpSingleton<ArenaData>.Instance.m_FightTime = DateTimeHelper.FromTimestamp(pvpData.can_fight_time);
					CsharpSingleton<ArenaData>.Instance.m_RankFlag = pvpData.status;
				}
			}
		}
		

		#endregion
		
		#region 阵法index
		if ( msg.allinfo.formation_use != null )
		{
			// These two values pick which entries of m_ArrayList serve as the PvE and PvP
			// formations.
			this.PvEArray = (int)msg.allinfo.formation_use.pve_formation_index;
			this.PvPArray = (int)msg.allinfo.formation_use.pvp_formation_index;
		}
		#endregion

		#region 阵法
		// Each formation index gets a new slot map keyed by team_pos, which replaces any earlier
		// map at that index.
		for (int i = 0; i < msg.allinfo.all_team_formation.Count; i++)
		{
			Dictionary<int, CFormation> formationList = new Dictionary<int, CFormation>();
			for (int j = 0; j < msg.allinfo.all_team_formation[i].formation.Count; j++)
			{
				formationList[(int)msg.allinfo.all_team_formation[i].formation[j].team_pos] = new CFormation(msg.allinfo.all_team_formation[i].formation[j]);
			}
			this.m_ArrayList[(int)msg.allinfo.all_team_formation[i].formation_index] = formationList;
		}
		#endregion
		// Only five-player PVP records are added to ArenaData's record list; the list is not
		// cleared here.
		foreach (clientmsg.PVPFightRecord fightRecord in msg.allinfo.pvp_record)
		{
			if (fightRecord.rank_type == clientmsg.CharacterOrder.FivePVPOrder)
			{
				CsharpSingleton<ArenaData>.Instance.m_RecordList.Add(fightRecord);
			}
		}
		#region 任务
		if (msg.allinfo.quests != null)
		{
			// Main tasks keep only quests that are not yet complete, while every daily quest is
			// kept, completed or not.
			foreach (clientmsg.QuestsListData quest in msg.allinfo.quests.only_quests)
			{
				if (!quest.b_complete)
				{
					m_MainTask[(int)quest.quests_id] = new CTask(quest);
				}
			}
			foreach (clientmsg.QuestsListData quest in msg.allinfo.quests.repeat_quests)
			{
				m_DailyTask[(int)quest.quests_id] = new CTask(quest);
			}
		}
		if (msg.allinfo.record_data != null
		    && msg.allinfo.record_data.daily_record != null)
		{
			m_DailyRecord = new CDailyRecord(msg.allinfo.record_data.daily_record);
		}
		if (msg.allinfo.record_data != null
		    && msg.allinfo.record_data.history_record != null)
		{
			m_HistoryRecord = new CHistoryRecord(msg.allinfo.record_data.history_record);
		}
		#endregion
		#region 道具

		// Items are keyed by grid_id and overwrite any existing entry at that key.
		foreach (ItemInfo itemInfo in msg.allinfo.all_item_info)
		{
			this.ItemList[(int)itemInfo.grid_id] = new CItem(itemInfo);
		}
		#endregion
		
		#region 宠物
		if (msg.allinfo.pet_info != null)
		{
			CsharpSingleton<PetData>.Instance.AttenuatonTime = DateTimeHelper.FromTimestamp(msg.allinfo.pet_info.last_attenuation_time);
			foreach (SinglePetData petData in msg.allinfo.pet_info.all_petdata)
			{
				PetAttr temp = new PetAttr((int)petData.pet_index, (int)petData.table_id, (int)petData.love, (int)petData.hungry, (int)petData.level,
				                                      (int)petData.exp, DateTimeHelper.FromTimestamp(petData.last_touch_time));
				CsharpSingleton<PetData>.Instance.DicPets[temp.Index] = temp;
			}
			
			// Pets listed as up are recorded in DicOnArray by pet index.
			foreach (SingleUpPet singleUpPet in msg.allinfo.pet_info.all_up_pet)
			{
				DicOnArray[(int)singleUpPet.pet_index] = new PetUpDate((int)singleUpPet.pet_index);
			}
			CsharpSingleton<PetData>.Instance.LastSeekTime = DateTimeHelper.FromTimestamp(msg.allinfo.pet_info.last_seek_time);
			CsharpSingleton<PetData>.Instance._seekLeftTimes = (int)msg.allinfo.pet_info.seek_remain;
		}
		#endregion
		#region 技能
		if (msg.allinfo.charallproinfo != null)
		{
			foreach (CommonSkillInfo skill in msg.allinfo.charallproinfo.commonskill)
			{
				this.CommSkillInfo[(int)skill.skillid] = skill;
			}
			
			foreach (CommonSkillInfo skill in msg.allinfo.charallproinfo.usecommonskill)
			{
				this.UsedCommSkillInfo[(int)skill.skillid] = skill;
			}
			
			// Heroes are built and their attributes computed after items and formations have been
			// loaded above.
			foreach (CharProInfo info in msg.allinfo.charallproinfo.all_pro_info)
			{
				CHero hero = new CHero(info);
				this.MasterList[hero.Index] = hero;
				this.ParseAttribute(hero, null);
			}
		}
		#endregion
		#region 护法
		foreach (CharCardInfo info in msg.allinfo.all_card_info)
		{
			CHero hero = new CHero(info);
			this.RetinueList[hero.Index] = hero;
			this.ParseAttribute(hero, null);
		}
		#endregion
		#region 商店
		foreach (clientmsg.ShopItemInfo info in msg.allinfo.shop_item_info)
		{
			this.m_Shop[info.shop_type] = new CShop(info);
		}
		#endregion
		#region 好友
		foreach (UserFriendListInfo info in msg.allinfo.friend_response_list)
		{
			CsharpSingleton<FriendData>.Instance.m_ApplyList[(int)info.charid] = new Friend(info);
		}
		// FriendData.m_RequestList is assigned the message's own list rather than a new
		// collection.
		CsharpSingleton<FriendData>.Instance.m_RequestList = msg.allinfo.friend_request_list;
		#endregion
		#region 临时保存
		foreach (NewbieGuide info in msg.allinfo.newbie_guide)
		{
			// Each newbie_guide key and value becomes an m_ExtraData entry, which GetExtraData
			// later reads.
			this.m_ExtraData[(int)info.key] = info.value;
		}
		#endregion
		#region 军队
		// GuildID is set from charinfo even when char_guild_data is absent.
		CsharpSingleton<GuildData>.Instance.GuildID = (int)msg.charinfo.guild_id;
		if (msg.allinfo.char_guild_data != null)
		{
			CsharpSingleton<GuildData>.Instance.SignTime = DateTimeHelper.FromTimestamp(msg.allinfo.char_guild_data.guild_sign_time);
			CsharpSingleton<GuildData>.Instance.Contribute = (int)msg.allinfo.char_guild_data.contribution;
			if (msg.allinfo.char_guild_data.pet != null)
			{
				foreach (clientmsg.CharGuildPet guildPet in msg.allinfo.char_guild_data.pet)
				{
					PetGuildData temp = new PetGuildData((int)guildPet.pet_index, DateTimeHelper.FromTimestamp(guildPet.hunt_reward_time), DateTimeHelper.FromTimestamp(guildPet.up_time));
					CsharpSingleton<PetData>.Instance.m_UPPets[temp.Index] = temp;
					CsharpSingleton<GuildData>.Instance._ListPets.Add(temp);
				}
			}
			CsharpSingleton<GuildData>.Instance.NestleTimes = (int)msg.allinfo.char_guild_data.guild_nest_num;
			//退出公会时间
			CsharpSingleton<GuildData>.Instance.ExitTime = DateTimeHelper.FromTimestamp(msg.allinfo.char_guild_data.exit_guild_time);
			CsharpSingleton<GuildData>.Instance.BossTime = (int)msg.allinfo.char_guild_data.boss_battle;
		}
		foreach (CharRequestGuildData requestGuild in msg.allinfo.char_request_guild)
		{
			CsharpSingleton<GuildData>.Instance.SelfApply[requestGuild.guild_name] = new GuildApply(requestGuild);
		}
		#endregion
		#region 爬塔
		if (msg.allinfo.char_tower_data != null)
		{
			CsharpSingleton<TowerData>.Instance.TowerCurFloor = (ObscuredInt)msg.allinfo.char_tower_data.curr_layer;
			CsharpSingleton<TowerData>.Instance.TowerResetNumbers = (ObscuredInt)msg.allinfo.char_tower_data.refresh_num;
			CsharpSingleton<TowerData>.Instance.ParseTowerPlayerData(msg.allinfo.char_tower_data.tower_user_data);
			// Below the TowerUnlock level, the tower reset count is forced to 0 after the server
			// value has been applied.
			if (Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("TowerUnlock"))
			{
				
				CsharpSingleton<TowerData>.Instance.TowerResetNumbers = 0;
			}
		}
		//今日挑战总次数
		if (msg.allinfo.char_common_data != null)
		{
			CsharpSingleton<TowerData>.Instance.TowerFightTimes = (int)msg.allinfo.char_common_data.tower_fight_num;
		}
		//历史最高
		CsharpSingleton<TowerData>.Instance.TowerHistoryMaxFloor = (int)msg.charinfo.tower_layer;
		#endregion
		#region 世界BOSS
		CsharpSingleton<SiegeData>.Instance.SiegeSelfHurt = (int)msg.charinfo.world_boss_damage;
		if (msg.allinfo.char_worldboss_data != null)
		{
			CsharpSingleton<SiegeData>.Instance.SiegeLeftTimes = (int)msg.allinfo.char_worldboss_data.fight_num;
			CsharpSingleton<SiegeData>.Instance.IsCrayModel = msg.allinfo.char_worldboss_data.crazy;
			CsharpSingleton<SiegeData>.Instance.SigegeresetNum = (int)msg.allinfo.char_worldboss_data.reset_num;
			//世界boss祈祷
			for (int i = 0; i < msg.allinfo.char_worldboss_data.buff_data.Count; i++)
			{
				PrayData pay = new PrayData((int)msg.allinfo.char_worldboss_data.buff_data[i].buff_id, (int)msg.allinfo.char_worldboss_data.buff_data[i].num);
				CsharpSingleton<SiegeData>.Instance.mDicPray[pay.PraySkillId] = pay;
			}
			DateTime time = DateTimeHelper.FromTimestamp(msg.allinfo.char_worldboss_data.buff_end_time);
			CsharpSingleton<SiegeData>.Instance.PrayEndTime = time;
		}
		#endregion
		#region 抽卡
		if (msg.allinfo.char_common_data != null)
		{
			CsharpSingleton<GachaDate>.Instance.DiamondFreeTime = DateTimeHelper.FromTimestamp(msg.allinfo.char_common_data.gachadiamond_free_time);
			CsharpSingleton<GachaDate>.Instance.MoneyFreeTime = DateTimeHelper.FromTimestamp(msg.allinfo.char_common_data.gachamoney_free_time);
			CsharpSingleton<GachaDate>.Instance.MoneyFreeLeftNums = (int)msg.allinfo.char_common_data.gachamoney_free_num;
			CsharpSingleton<GachaDate>.Instance.DiamondCircle = (int)msg.allinfo.char_common_data.gachadiamond_left_num;
		}
		#endregion
		#region Vip礼包
		if (msg.allinfo.vip_lv_award_info != null)
		{
			m_VipAwardList.Clear();
			// Claimed award ids replace the local list. Paid product ids are mapped to ProductNo
			// through Pay rows, skipping unknown ids and duplicates.
			for (int i = 0; i < msg.allinfo.vip_lv_award_info.lstGetAwardID.Count; i++)
			{
				m_VipAwardList.Add((int)msg.allinfo.vip_lv_award_info.lstGetAwardID[i]);
			}
			
			this._listPayedProductNo.Clear();
			for (int i = 0; i < msg.allinfo.vip_lv_award_info.lstAlreadyPayProductID.Count; i++)
			{
				Pay payData = CsharpSingleton<DataLoad>.Instance.GetPayFromProductID(msg.allinfo.vip_lv_award_info.lstAlreadyPayProductID[i]);
				if (payData == null)
				{
					continue;
				}
				
				if (!this._listPayedProductNo.Contains(payData.ProductNo))
				{
					this._listPayedProductNo.Add(payData.ProductNo);
				}
			}
		}
		#endregion
		#region 活动
		if (msg.allinfo.activity_info != null)
		{
			foreach (clientmsg.ActivitySingle activity in msg.allinfo.activity_info.all_activity)
			{
				DataActivityGroup temp = new DataActivityGroup(activity);
				CsharpSingleton<ActivityData>.Instance.DicActivity[(int)activity.type] = temp;
			}
			CsharpSingleton<ActivityData>.Instance.IsAwardDinner = msg.allinfo.activity_info.is_award_dinner;
			CsharpSingleton<ActivityData>.Instance.IsAwardLunch = msg.allinfo.activity_info.is_award_lunch;
		}
		#endregion

		#region 头像框
		if (msg.allinfo.head_frame_info != null)
		{
			for (int i = 0; i < msg.allinfo.head_frame_info.head_frame.Count; i++)
			{
				FrameList.Add((int)msg.allinfo.head_frame_info.head_frame[i]);
			}
		}
		// If no frame has been added, frame 0 is inserted so the list holds at least one entry.
		if (FrameList.Count == 0)
		{
			FrameList.Add(0);
		}
		#endregion

		#region 活动事件
		if (msg.allinfo.userEventInfo != null)
		{
			CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.Clear();
			foreach (UserEventData user in msg.allinfo.userEventInfo.userEventData)
			{
				CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)user.ID] = user;
			}
			CsharpSingleton<ActivityData>.Instance.CreatRoleTime = DateTimeHelper.FromTimestamp(msg.allinfo.userEventInfo.createRoleTime);
			SignTime = DateTimeHelper.FromTimestamp(msg.allinfo.userEventInfo.lastEventSignTime);
			SignVipLevel = (int)msg.allinfo.userEventInfo.lastEventSignVip;
			SignNum = (int)msg.allinfo.userEventInfo.signNum;
			CsharpSingleton<ActivityData>.Instance.CanGetNewPeople = msg.allinfo.userEventInfo.dayPay;
			CsharpSingleton<ActivityData>.Instance.TotalOnLineTime = (int)msg.allinfo.userEventInfo.totalOnlineTime;
			CsharpSingleton<ActivityData>.Instance.SinceOnlineTime = DateTimeHelper.FromTimestamp(msg.allinfo.userEventInfo.sinceOnlineTime);
		}
		#endregion

		#region 点赞踩
		if (msg.allinfo.priase_trample_info != null)
		{
			m_PraiseTrample = new CPraiseTrample(DateTimeHelper.FromTimestamp(msg.allinfo.priase_trample_info.lastPraiseTime), DateTimeHelper.FromTimestamp(msg.allinfo.priase_trample_info.lastTrampleTime));
		}
		#endregion

		#region 月卡
		if (msg.allinfo.month_card_info != null
		    && msg.allinfo.month_card_info.normalMonthCard != null)
		{
			ReceiveMonthCard = DateTimeHelper.FromTimestamp(msg.allinfo.month_card_info.normalMonthCard.last_get_award_time);
			MonthCardTime = DateTimeHelper.FromTimestamp(msg.allinfo.month_card_info.normalMonthCard.end_day);
		}
		#endregion

		#region 攻城战
		if (msg.allinfo.user_campfight_info != null)
		{
			COCData.Instance.ParseUserCampFightInfo(msg.allinfo.user_campfight_info);
		}
		#endregion

		#region 上一次登陆推荐兵团
		// Extra-data key 2 holds an integer. For each of four specific values, the key is replaced
		// locally by the listed value when EctypeRetinue returns the matching count. Any other
		// pair, or a parsed value of 0, leaves the key as it is, and nothing is sent to the server
		// here.
		string nextRecommand = Instance.GetExtraData(2);
		int iNextRecommand = IntHelper.Parse(nextRecommand);
		if (iNextRecommand != 0)
		{
			List<int> list_RetineuID = EctypeRetinue();
			if (iNextRecommand == 22002 && list_RetineuID.Count == 1)
			{
				Instance.SetExtraData(2, "23011");
			}
			else if (iNextRecommand == 41003 && list_RetineuID.Count == 2)
			{
				Instance.SetExtraData(2, "60020");
			}
			else if (iNextRecommand == 60020 && list_RetineuID.Count == 3)
			{
				Instance.SetExtraData(2, "40010");
			}
			else if (iNextRecommand == 37002 && list_RetineuID.Count == 4)
			{
				Instance.SetExtraData(2, "60120");
			}
		}
		
		#endregion

		#region 大小喇叭
		if (msg.allinfo.chat_info != null)
		{
			CsharpSingleton<ChatData>.Instance.LastHornTime = DateTimeHelper.FromTimestamp(msg.allinfo.chat_info.lastHornTime);
			CsharpSingleton<ChatData>.Instance.HornCount = (int)msg.allinfo.chat_info.hornCount;
		}
		#endregion

		#region 奇遇
		if (msg.allinfo.engagement_info != null)
		{
			CsharpSingleton<EncounterData>.Instance.InitEncounterData(msg.allinfo.engagement_info);
		}
		#endregion

	}

	#endregion
	#region 角色信息


	public void UpdateCharInfo(clientmsg.CharInfo info)
	{
		// Overwrites the character fields from a CharInfo; a null info does nothing.
		if (info == null)
		{
			return;
		}
		
		// Computed before Diamond is overwritten: a drop from 500 to 420 reports 80 to analytics,
		// and a gain reports nothing.
		int downDiamond = (int)this.Diamond - (int)info.diamond;
		if (downDiamond > 0)
		{
			PlatformFactory.Analytics.ConsumeEvent(downDiamond.ToString(), CsharpSingleton<LoginData>.Instance.ServerID.ToString());
		}
		this.Name = info.name;
		this.Head = (int)info.head;
		this.Level = (int)info.level;
		this.RoleExp = (ObscuredInt)info.role_exp;
		this.MaxStorageNum = (ObscuredInt)info.max_storage_num;
		this.Diamond = (ObscuredInt)info.diamond;
		this.Money = (ObscuredInt)info.money;
		this.DiamondGachaNum = (ObscuredInt)info.diamondgachanum;
		this.DiamondGacha10Num = (ObscuredInt)info.diamondgacha10num;
		this.MoneyGachaNum = (ObscuredInt)info.moneygachanum;
		this.MoneyGacha10Num = (ObscuredInt)info.moneygacha10num;
		// DelegateVIPLevelUp fires only when the VIP level rises.
		int oldvip = this.Vip;
		this.Vip = (int)info.vip;
		if (this.Vip > oldvip && DelegateVIPLevelUp != null)
		{
			DelegateVIPLevelUp(this.Vip);
		}
		this.VipExp = (int)info.vipexp;
		this._Pay = (ObscuredInt)info.pay;
		this.Camp = info.camp;
		CsharpSingleton<SiegeData>.Instance.SiegeSelfHurt = (int)info.world_boss_damage;
	}
	#endregion

	#region 装备
	public void OnMsgEquipEnchant(int itemIndex)
	{
		// Recomputes the attributes of every hero in every formation; a hero placed in several
		// formations is computed once per placement.
		foreach (KeyValuePair<int, Dictionary<int, CFormation>> kv in m_ArrayList)
		{
			foreach (KeyValuePair<int, CFormation> k in kv.Value)
			{
				CHero hero = Instance.GetRoleAttribute(k.Value.HeroIndex);
				if (hero == null)
				{
					continue;
				}
				PlayerData.Instance.ParseAttribute(hero, null);
			}
		}
	}
	#endregion

	#region 技能
	public void Process(msgUpdateCommonSkill msg)
	{
		// Swaps old_skill_id for the new skill in the owned list; if the old skill was equipped,
		// the new one takes its slot_pos. A null commonskill does nothing.
		if (msg.commonskill == null)
		{
			return;
		}
		
		if (CommSkillInfo.ContainsKey((int)msg.old_skill_id))
		{
			CommSkillInfo.Remove((int)msg.old_skill_id);
		}
		CommSkillInfo[(int)msg.commonskill.skillid] = msg.commonskill;
		if (UsedCommSkillInfo.ContainsKey((int)msg.old_skill_id))
		{
			// slot_pos is read before the removal so the replacement lands in the same slot.
			uint slot_pos = UsedCommSkillInfo[(int)msg.old_skill_id].slot_pos;
			UsedCommSkillInfo.Remove((int)msg.old_skill_id);
			msg.commonskill.slot_pos = slot_pos;
			UsedCommSkillInfo[(int)msg.commonskill.skillid] = msg.commonskill;
		}
	}

	public void Process(msgUserTalentSkillUpRes msg)
	{
		// Sets the new level on the owned entry and on the equipped entry, where each is present.
		if (CommSkillInfo.ContainsKey((int)msg.skill_id))
		{
			CommSkillInfo[(int)msg.skill_id].level = msg.skill_lv;
		}
		if (UsedCommSkillInfo.ContainsKey((int)msg.skill_id))
		{
			UsedCommSkillInfo[(int)msg.skill_id].level = msg.skill_lv;
		}
	}
	public void Process(msgSetSkillRes msg)
	{
		// Rebuilds the equipped set from three slot ids, assigning slot_pos 1 to 3; an id without
		// an owned skill leaves its slot empty.
		Instance.UsedCommSkillInfo.Clear();
		
		CommonSkillInfo skillOne = Instance.GetCommonskillFromSkillId((int)msg.slot_one);
		if (skillOne != null)
		{
			skillOne.slot_pos = 1;
			Instance.UsedCommSkillInfo[(int)msg.slot_one] = skillOne;
		}
		
		CommonSkillInfo skillTwo = Instance.GetCommonskillFromSkillId((int)msg.slot_two);
		if (skillTwo != null)
		{
			skillTwo.slot_pos = 2;
			Instance.UsedCommSkillInfo[(int)msg.slot_two] = skillTwo;
		}
		
		CommonSkillInfo skillThree = Instance.GetCommonskillFromSkillId((int)msg.slot_three);
		if (skillThree != null)
		{
			skillThree.slot_pos = 3;
			Instance.UsedCommSkillInfo[(int)msg.slot_three] = skillThree;
		}
	}
	#endregion

	#region 升级
	public void Process(msgUserdDataUpdata msg)
	{
		// Applies experience and level results. For a master entry, every master sharing the job
		// Type gets the same exp and level, and attributes are recomputed only when the level
		// changed. A retinue entry updates one hero. The per-hero delegate receives the looked-up
		// hero's old and new values.
		for (int i = 0; i < msg.data.Count; i++)
		{
			UserdDataUpdata info = msg.data[i];
			if (info.role == true)
			{
				//Hero
				CHero data = GetMasterFromProfession((int)info.index);
				if (data != null)
				{
					int oldLevel = (int)data.Level;
					int oldExp = (int)data.Exp;
					Job oldJob = CsharpSingleton<DataLoad>.Instance.GetJob((int)data.Profession);
					if (oldJob == null)
					{
						// Entries whose job or type group is missing are skipped without a
						// notification.
						continue;
					}
					List<CHero> list = GetMasterFromType(oldJob.Type);
					if (ListHelper.IsNullOrEmpty(list))
					{
						continue;
					}
					
					//类型相同的设置经验
					for (int j = 0; j < list.Count; j++)
					{
						list[j].Exp = (int)info.exp;
						if ((int)info.lv != (int)list[j].Level)
						{
							list[j].Level = (int)info.lv;
							//升级属性重算
							PlayerData.Instance.ParseAttribute(list[j], null);
						}
					}

					if (DelegateUpdateLevel != null)
					{
						DelegateUpdateLevel(data.Index, oldLevel, oldExp, (int)data.Level, (int)data.Exp);
					}
				}
			}
			else
			{
				CHero data = GetRetinueFromIndex((int)info.index);
				if (data != null)
				{
					int oldLevel = (int)data.Level;
					int oldExp = (int)data.Exp;
					data.Exp = (int)info.exp;
					if ((int)data.Level != (int)info.lv)
					{
						data.Level = (int)info.lv;
						//升级属性重算
						PlayerData.Instance.ParseAttribute(data, null);
					}
					if (DelegateUpdateLevel != null)
					{
						DelegateUpdateLevel(data.Index, oldLevel, oldExp, (int)data.Level, (int)data.Exp);
					}
				}
			}
		}

		//先保存变化前的玩家
		int oldCharLv = Level;
		// The old level and exp are captured before UpdateCharInfo, so the array-exp delegate gets
		// the pre-update pair, and it fires only when either one changed.
		int oldCharExp = RoleExp;
		UpdateCharInfo(msg.charinfo);
		if (oldCharLv != Level || oldCharExp != RoleExp)
		{
			if (DelegateUpdateArrayExp != null)
			{
				DelegateUpdateArrayExp(oldCharLv, oldCharExp);
			}
		}

	}
	public void Process(msgUserSkillUpRes msg)
	{
		// msg.role selects masters by profession id and otherwise retinues by index; the skill
		// level is stored and attributes recomputed, and unknown ids are ignored.
		if (msg.role)
		{
			CHero hero = GetMasterFromProfession((int)msg.id);
			if (hero != null)
			{
				hero.SkillDict[(int)msg.skill_id] = (int)msg.skill_lv;
				PlayerData.Instance.ParseAttribute(hero, null);
			}
		}
		else
		{
			CHero hero = GetRetinueFromIndex((int)msg.id);
			if (hero != null)
			{
				hero.SkillDict[(int)msg.skill_id] = (int)msg.skill_lv;
				PlayerData.Instance.ParseAttribute(hero, null);
			}
		}
	}
	#endregion

	#region 道具
	public void Process(int itemIndex)
	{
		//属性重算 数值要读原始数据档，不能通过Item物品数值
		foreach (KeyValuePair<int, Dictionary<int, CFormation>> kv in m_ArrayList)
		{
			// Same full recompute as OnMsgEquipEnchant, run after item changes.
			foreach (KeyValuePair<int, CFormation> k in kv.Value)
			{
				CHero hero = Instance.GetRoleAttribute(k.Value.HeroIndex);
				if (hero == null)
				{
					continue;
				}
				PlayerData.Instance.ParseAttribute(hero, null);
				
			}
		}
	}
	#endregion

	#region 装备
	public void Process(msgUserEquipSetRes msg)
	{
		// Applies an equip or unequip result to the slot at formation_index and team_pos; a
		// missing formation, slot or hero means no change. On equip, the item's EquipType gives
		// the part. If that part is already filled, TakeOff is raised for the old item first; then
		// the new id is stored, attributes are recomputed and PutOn is raised.
		if (msg.formation == null)
		{
			return;
		}
		int arrayIndex = (int)msg.formation_index;
		if (!m_ArrayList.ContainsKey(arrayIndex))
		{
			return;
		}
		int arrayPos = (int)msg.formation.team_pos;
		if (!m_ArrayList[arrayIndex].ContainsKey(arrayPos))
		{
			return;
		}
		CHero hero = GetRoleAttribute(m_ArrayList[arrayIndex][arrayPos].HeroIndex);
		if (hero == null)
		{
			return;
		}
		for (int i = 0; i < msg.formation.equip_index.Count; i++)
		{
			PartsEquip equip = msg.formation.equip_index[i];
			// A null entry, a missing item or missing data ends processing of the whole message;
			// entries handled before it stay applied.
			if (equip == null)
			{
				return;
			}
			if (msg.b_up)
			{
				CItem equipItem = GetItemFromIndex((int)equip.equip_id);
				if (equipItem == null)
				{
					return;
				}
				EquipData itemData = equipItem.EquipData;
				if (itemData == null)
				{
					return;
				}
				clientmsg.enumPartsType part = (clientmsg.enumPartsType)itemData.EquipType;
				if (m_ArrayList[arrayIndex][arrayPos].PartEquip.ContainsKey(part))
				{
					if (DelegateEquipTakeOff != null)
					{
						DelegateEquipTakeOff(arrayIndex, arrayPos, part, m_ArrayList[arrayIndex][arrayPos].PartEquip[part]);
					}
				}
				m_ArrayList[arrayIndex][arrayPos].PartEquip[part] = (int)equip.equip_id;
				PlayerData.Instance.ParseAttribute(hero);
				if (DelegateEquipPutOn != null)
				{
					DelegateEquipPutOn(arrayIndex, arrayPos, part, (int)equip.equip_id);
				}
			}
			else
			{
				// The removed item index is read before the part is cleared, so TakeOff can report
				// it.
				int itemIndex = m_ArrayList[arrayIndex][arrayPos].GetEquipFromPart(equip.parts_type);
				m_ArrayList[arrayIndex][arrayPos].PartEquip.Remove(equip.parts_type);
				//重算属性
				PlayerData.Instance.ParseAttribute(hero);
				if (DelegateEquipTakeOff != null)
				{
					DelegateEquipTakeOff(arrayIndex, arrayPos, equip.parts_type, itemIndex);
				}
			}
		}
	}
	#endregion

	#region 副本
	public void Process(msgHardDayResetRes msg)
	{
		// Increments today's reset count for the ectype and notifies listeners; if the ectype has
		// no daily record, nothing happens.
		if (msg == null)
		{
			return;
		}
		int ectypeId = (int)msg.ectype_id;
		CLevelRecord levelRecord;
		Instance.m_DailyRecord.LevelData.TryGetValue(ectypeId, out levelRecord);
		if (levelRecord == null)
		{
			return;
		}
		++levelRecord.reset_num;
		if (DelegateLevelRest != null)
		{
			DelegateLevelRest(ectypeId);
		}
	}
	#endregion

	#region 更新道具栏
	public void Process(msgRefreshItem msg)
	{
		// Applies item deltas keyed by Index. A count of 0 for a known item removes it (ItemLost),
		// and a nonzero count replaces it (ItemUpdate). A new nonzero item is added (ItemGain),
		// and a new item with count 0 is ignored. Two achievement ids are refreshed afterwards.
		foreach (ItemInfo info in msg.item_list)
		{
			CItem tempItem = new CItem(info);
			if (ItemList.ContainsKey((int)tempItem.Index))
			{
				if ((int)tempItem.ItemNum == 0)
				{
					ItemList.Remove((int)tempItem.Index);
					if (DelegateItemLost != null)
					{
						DelegateItemLost((int)tempItem.Index);
					}
				}
				else
				{
					ItemList[(int)tempItem.Index] = tempItem;
					if (DelegateItemUpdate != null)
					{
						DelegateItemUpdate(tempItem);
					}
				}
			}
			else
			{
				if ((int)tempItem.ItemNum == 0)
				{
					continue;
				}
				ItemList[(int)tempItem.Index] = tempItem;
				if (DelegateItemGain != null)
				{
					DelegateItemGain(tempItem);
				}
			}
		}

		//装备与护法id
		List<int> listHeroID = new List<int>();
		listHeroID.Add((int)enumAchievementID.lgzb);
		listHeroID.Add((int)enumAchievementID.lspgf);

		CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(listHeroID);

	}
	#endregion

	#region 新增护法
	public void Process(msgInitCard msg)
	{
		// New retinue cards get their attributes computed and are added to RetinueList;
		// Dictionary.Add throws if that index is already present.
		foreach (CharCardInfo info in msg.card_init)
		{
			CHero hero = new CHero(info);
			this.ParseAttribute(hero, null);
			this.RetinueList.Add((int)hero.Index, hero);
		}

		//护法相关成就
		List<int> listHeroID = new List<int>();
		listHeroID.Add((int)enumAchievementID.Hero);
		listHeroID.Add((int)enumAchievementID.QiYuHero);

		CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(listHeroID);
	}
	


	#endregion

	#region 护法遣散
	public void RemoveRetinues(msgAckDecomposeHero msg)
	{
		// Removes the listed retinues and ignores ids that are not present; formations are not
		// touched here.
		for (int i = 0; i < msg.roleindex.Count; i++)
		{
			int index = (int)msg.roleindex[i];
			if (RetinueList.ContainsKey(index))
			{
				RetinueList.Remove(index);
			}
		}
	}
	#endregion

	#region 初始化玩家信息
	public void Process(msgInitMaster msg)
	{
		// Creates a master from the message, computes its attributes, and stores it by Index,
		// replacing any existing entry.
		if (msg.master_init == null)
		{
			return;
		}
		CHero hero = new CHero(msg.master_init);
		this.ParseAttribute(hero, null);
		MasterList[hero.Index] = hero;
	}
	#endregion

	#region 布阵相关
	public void Process(msgUserSetFormationRes msg)
	{
		// Up creates the slot if needed and stores its position, UpTime and hero; down removes the
		// slot. DelegateUpdateArray runs after either path, unless a missing formation or job has
		// already returned.
		if (msg.formation == null)
		{
			return;
		}
		int arrayPos = (int)msg.formation.team_pos;
		if (msg.b_up)
		{
			if (!m_ArrayList.ContainsKey((int)msg.formation_index))
			{
				return;
			}
			if (!m_ArrayList[(int)msg.formation_index].ContainsKey(arrayPos))
			{
				m_ArrayList[(int)msg.formation_index][arrayPos] = new CFormation();
			}
			m_ArrayList[(int)msg.formation_index][arrayPos].ArrayPos = arrayPos;
			m_ArrayList[(int)msg.formation_index][arrayPos].UpTime = msg.formation.up_time;
			if (msg.formation.b_master)
			{
				Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)msg.formation.role_index);
				if (job == null)
				{
					return;
				}
				// Masters are stored as the negative of their job's ProIndex, so a job with
				// ProIndex 3 is stored as -3; retinues keep their role index.
				m_ArrayList[(int)msg.formation_index][arrayPos].HeroIndex = -job.ProIndex;
			}
			else
			{
				m_ArrayList[(int)msg.formation_index][arrayPos].HeroIndex = (int)msg.formation.role_index;
			}
		}
		else
		{
			if (!m_ArrayList.ContainsKey((int)msg.formation_index))
			{
				return;
			}
			m_ArrayList[(int)msg.formation_index].Remove(arrayPos);
		}
		if (DelegateUpdateArray != null)
		{
			DelegateUpdateArray();
		}
	}
	#endregion

	#region 升星相关
	public void Process(msgUserStarUpRes msg)
	{
		// Star-up replaces the hero's Profession with back_id and recomputes attributes. A master
		// is found by its old profession msg.id, and that id is passed as the old job. For a
		// retinue, the old Profession is read before it is overwritten. Masters also trigger a
		// check of type-14 achievements.
		if (msg.role)
		{
			//Hero
			CHero hero = GetMasterFromProfession((int)msg.id);
			if (hero == null)
			{
				return;
			}
			hero.Profession = (int)msg.back_id;
			PlayerData.Instance.ParseAttribute(hero);
			
			if (DelegateUpdateStar != null)
			{
				DelegateUpdateStar(hero.Index, (int)msg.id, (int)msg.back_id);
			}

			//升星成就 Master
			List<Achievement> tempAchieveMent = new List<Achievement>();
			tempAchieveMent.AddRange(CsharpSingleton<AchievementData>.Instance.GetNeedAchievementByType(14));
			if (!ListHelper.IsNullOrEmpty(tempAchieveMent))
			{
				foreach (Achievement achievement in tempAchieveMent)
				{
					CsharpSingleton<AchievementData>.Instance.GetMasterStar(achievement, hero.Index);
				}
			}
		}
		else
		{
			CHero hero = GetRetinueFromIndex((int)msg.id);
			if (hero == null)
			{
				return;
			}
			int oldjob = (int)hero.Profession;
			hero.Profession = (int)msg.back_id;
			PlayerData.Instance.ParseAttribute(hero);
			
			if (DelegateUpdateStar != null)
			{
				DelegateUpdateStar(hero.Index, oldjob, (int)msg.back_id);
			}
		}
	}
	#endregion

	#region 更新资源
	public void Process(msgRefreshResource msg)
	{
		// Same consume reporting as in UpdateCharInfo. The five resource values are then replaced
		// and the vip achievement is refreshed.
		int downDiamond = (int)this.Diamond - (int)msg.diamond;
		if (downDiamond > 0)
		{
			PlatformFactory.Analytics.ConsumeEvent(downDiamond.ToString(), CsharpSingleton<LoginData>.Instance.ServerID.ToString());
		}
		this.Diamond = (ObscuredInt)msg.diamond;
		this.Money = (ObscuredInt)msg.money;
		this.Honor = (ObscuredInt)msg.honor;
		CsharpSingleton<GuildData>.Instance.Contribute = (int)msg.guild;
		COCData.Instance.Conquer = (int)msg.conquer;
		if (DelegateRefeshResoure != null)
		{
			DelegateRefeshResoure();
		}
		//vip积分及功勋成就
		List<int> listHeroID = new List<int>();
		listHeroID.Add((int)enumAchievementID.vip);
		CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(listHeroID);
	}
	#endregion

	#region 商店
	public void Process(msgCommShopRes msg)
	{
		// Replaces the whole shop of that type; a null item_info keeps the old shop.
		if (msg.item_info == null)
		{
			return;
		}
		this.m_Shop[msg.shop_type] = new CShop(msg.item_info);
	}
	public void Process(msgCommShopBuyRes msg)
	{
		// Marks the bought goods as no longer buyable; an unknown shop or goods entry does
		// nothing.
		CShop shop = this.GetShop(msg.shop_type);
		if (shop == null)
		{
			return;
		}
		CGoods good = shop.GetGoods((int)msg.item_index);
		if (good == null)
		{
			return;
		}
		good.CanBuy = false;
	}
	#endregion

	#region 任务
	public void Process(msgRefreshTaskData msg)
	{
		if (msg.quest_data == null)
		{
			return;
		}		
		this.m_DailyRecord.ParseMsg(msg.quest_data.daily_record);

		// The history counters are copied before ParseMsg, so each counter that changed can
		// refresh its matching achievement; the task delegate runs after both records are parsed.
		int betFirstNum = m_HistoryRecord.BetFirstAwardNum;
		int doneTaskNum = m_HistoryRecord.DoneTaskNum;
		int doneDailyTaskNum = m_HistoryRecord.DoneDailyTaskNum;
		int totalGoldNum = m_HistoryRecord.TotalGoldNum;
		int totalCrystalNum = m_HistoryRecord.TotalCrystalNum;
		int compoundNum = m_HistoryRecord.ComposeNum;
		int cocKillPeople = m_HistoryRecord.CoCKillPeopleNum;
		int cocWin = m_HistoryRecord.CoCWinNum;
		
		this.m_HistoryRecord.ParseMsg(msg.quest_data.history_record);
		if (DelegateTaskDateUpdate != null)
		{
			DelegateTaskDateUpdate();
		}

		//元素首胜数量成就
		if (betFirstNum != m_HistoryRecord.BetFirstAwardNum)
		{
			List<int> listHeroID = new List<int>();
			listHeroID.Add((int)enumAchievementID.WarPrecious);
			CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(listHeroID);
		}

		//获得主线任务成就
		if (doneTaskNum != m_HistoryRecord.DoneTaskNum)
		{
			List<int> listHeroID = new List<int>();
			listHeroID.Add((int)enumAchievementID.Roadway);
			CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(listHeroID);
		}

		//获得每日任务数量成就
		if (doneDailyTaskNum != m_HistoryRecord.DoneDailyTaskNum)
		{
			List<int> listHeroID = new List<int>();
			listHeroID.Add((int)enumAchievementID.DailyCheck);
			CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(listHeroID);
		}

		//合成成就
		if (compoundNum != m_HistoryRecord.ComposeNum)
		{
			List<int> listHeroID = new List<int>();
			listHeroID.Add((int)enumAchievementID.HeroGrowth);
			CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(listHeroID);
		}

		//金币成就
		if (totalGoldNum != m_HistoryRecord.TotalGoldNum)
		{
			List<int> listHeroID = new List<int>();
			listHeroID.Add((int)enumAchievementID.YunYing);
			CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(listHeroID);
		}

		//钻石成就
		if (totalCrystalNum != m_HistoryRecord.TotalCrystalNum)
		{
			List<int> listHeroID = new List<int>();
			listHeroID.Add((int)enumAchievementID.HighGrade);
			CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(listHeroID);
		}
		//击败玩家人数成就
		if (cocKillPeople != m_HistoryRecord.CoCKillPeopleNum)
		{
			List<int> listHeroID = new List<int>();
			listHeroID.Add((int)enumAchievementID.FuckDown);
			CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(listHeroID);
		}
		//攻城战胜利次数成就
		if (cocWin != m_HistoryRecord.CoCWinNum)
		{
			List<int> listHeroID = new List<int>();
			listHeroID.Add((int)enumAchievementID.ChengWei);
			CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(listHeroID);
		}
	}
	public void Process(msgCompleteTaskRes msg)
	{
		// Completed main tasks are removed, while daily tasks stay in the map and are flagged
		// Completed.
		if (m_MainTask.ContainsKey((int)msg.task_id))
		{
			m_MainTask.Remove((int)msg.task_id);
		}
		if (this.m_DailyTask.ContainsKey((int)msg.task_id))
		{
			this.m_DailyTask[(int)msg.task_id].Completed = true;
		}
	}
	public void Process(msgTask msg)
	{
		if (msg.quests == null)
		{
			return;
		}
		// Replaces both task maps; main tasks keep only incomplete quests.
		m_MainTask.Clear();
		foreach (clientmsg.QuestsListData quest in msg.quests.only_quests)
		{
			if (!quest.b_complete)
			{
				m_MainTask[(int)quest.quests_id] = new CTask(quest);
			}
		}
		m_DailyTask.Clear();
		foreach (clientmsg.QuestsListData quest in msg.quests.repeat_quests)
		{
			m_DailyTask[(int)quest.quests_id] = new CTask(quest);
		}
	}
	#endregion

	#region 每日刷新
	public void Process(msgClearDayDataNotify msg)
	{
		// Daily reset: clears the purchase counters, daily records and shop refresh counts, plus
		// each feature's daily state. The tower reset count comes from the VIP row and is then
		// forced to 0 below TowerUnlock, so that check must stay after it. Type_3 VIP packages are
		// released last.
		this.BuyBreadTimes = 0;
		this.BuyMoneyTimes = 0;
		this.m_DailyRecord.DailyReset();
		foreach (CShop shop in this.m_Shop.Values)
		{
			shop.RefreshNum = 0;
		}
		CsharpSingleton<ActivityData>.Instance.DailyReset();
		CsharpSingleton<ArenaData>.Instance.m_FightNum = 0;
		CsharpSingleton<GachaDate>.Instance.DailyReset();
		CsharpSingleton<GuildData>.Instance.DailyReset();
		CsharpSingleton<SiegeData>.Instance.DailyReset();
		CsharpSingleton<FriendData>.Instance.DailyReset();
		CsharpSingleton<FarmData>.Instance.DailyReset();
		COCData.Instance.DailyReset();
		VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(this.Vip);
		if (vip != null)
		{
			CsharpSingleton<TowerData>.Instance.TowerResetNumbers = vip.TowerRefresh;
		}
		
		if (Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("TowerUnlock"))
		{
			
			CsharpSingleton<TowerData>.Instance.TowerResetNumbers = 0;
		}
		ResetVippackage();
	}
	#endregion

	#region 体力
	public void Process(msgRefreshAction msg)
	{
		// Stores the server's stamina together with its timestamp; Action regenerates from this
		// pair.
		this._Action = (ObscuredInt)msg.action;
		this.ActionUpdateTime = DateTimeHelper.FromTimestamp(msg.action_check_time);
	}
	#endregion

	#region 防黑检查码
	public void Process(msgFigthCheck msg)
	{
		// Stores the server's check value in FightCheck.
		FightCheck = (int)msg.check;
	}

	#endregion

	#region 随机boss刷新
	public void Process(msgRandomBossNotyfy msg)
	{
		if (msg == null)
		{
			return;
		}
		// Stores the new random boss and its start time, then notifies listeners.
		RandomBossID = (int)msg.ectype_id;
		RandomBossTime = DateTimeHelper.FromTimestamp(msg.star_time);
		if (DelegateRandomBoss != null)
		{
			DelegateRandomBoss();
		}
	}
	#endregion

	#region 转职成功
	public void Process(msgChangeJobRes msg)
	{
	}
	#endregion

	#region 神秘商店刷新
	public void Process(msgSecretShopNotyfy msg)
	{
		if (msg != null)
		{
			SecretShopTime = DateTimeHelper.FromTimestamp(msg.star_time);
		}
		// The delegate runs even when msg is null, with SecretShopTime unchanged.
		if (DelegateSecretShop != null)
		{
			DelegateSecretShop();
		}
	}
	#endregion

	#region 充值
	public void Process(msgNotifyPay msg)
	{
		// Applies a payment: analytics, activity progress, then _Pay, VipExp, the paid ProductNo
		// and the VIP level. VipExp grows by the Pay row's Diamond value, and an unknown product
		// stops right after _Pay. The VIP level only rises, to the level that matches the new
		// experience. PayList receives the message only when both lookups succeed.
		if (msg == null)
		{
			return;
		}

		//充值成功统计
		PlatformFactory.Analytics.Purchase(msg.productid);
		
		//充值成功，更新活动进度
		int i;
		// Adds the amount to needCheck1 of entries 0 through Count-1 of m_dicNewActivity.
		for (i = 0; i < CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.Count; ++i)
		{
			CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[i].needCheck1 += (uint)msg.amount;
		}

		//充值
		if (DelegateRefreshVipPay != null)
		{
			// Runs before _Pay, VipExp and Vip change, so a handler that reads them synchronously
			// sees the values from before this payment.
			DelegateRefreshVipPay();
		}
		
		this._Pay += (ObscuredInt)msg.amount;
		Pay pay = CsharpSingleton<DataLoad>.Instance.GetPayFromProductID(msg.productid);
		if (pay == null)
		{
			return;
		}
		this.VipExp += pay.Diamond;
		if (!this._listPayedProductNo.Contains(pay.ProductNo))
		{
			this._listPayedProductNo.Add(pay.ProductNo);
		}
		
		VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIPFromEXP(this.VipExp);
		if (vip == null)
		{
			return;
		}
		if (this.Vip < vip.VipLevel)
		{
			this.Vip = vip.VipLevel;
			if (DelegateVIPLevelUp != null)
			{
				DelegateVIPLevelUp(this.Vip);
			}
		}
		
		PayList.Add(msg);
	}

	public void Process(msgAckGetVipLvAward msg)
	{
		if (msg == null)
		{
			return;
		}
		// Appends the claimed id, which lowers the group's left times in GetVipPurchaseLeftTimes
		// by one, then notifies listeners.
		int awardid = (int)msg.awwardID;
		m_VipAwardList.Add(awardid);
		if (DelegateGetVIPlvAward != null)
		{
			DelegateGetVIPlvAward(awardid);
		}
	}
	public void Process(msgChangeNameRes msg)
	{
		// After a name change, shows the PlayerData11 tip; confirming it logs out through
		// BtnExitYes.
		SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData11"),BtnExitYes);
	}
	
	private void BtnExitYes(bool value, object obj)
	{
		if (value)
		{
			Logout();
		}
	}
	#endregion

	#region 点赞与踩
	public void Process(msgAckPraiseTrample msg)
	{
		if (msg == null)
		{
			return;
		}
		// Creates the record on first use and sets the praise or trample time from lasttime; the
		// delegate receives the target char id.
		if (m_PraiseTrample == null)
		{
			m_PraiseTrample = new CPraiseTrample();
		}
		if (msg.praise)
		{
			m_PraiseTrample.ClickPraiseTime = DateTimeHelper.FromTimestamp(msg.lasttime);
		}
		else
		{
			m_PraiseTrample.ClickTrampleTime = DateTimeHelper.FromTimestamp(msg.lasttime);
		}
		
		if (DelegateClickPraise != null)
		{
			DelegateClickPraise((int)msg.charid, msg.praise);
		}
	}
	#endregion

	#region Vip充值返利检测
	public void Process(msgPayReturnInfoRes msg)
	{
		if (msg == null)
		{
			return;
		}
		if (m_PayRebate == null)
		{
			m_PayRebate = new PayRebate();
		}
		
		// Marks a rebate as pending, with the amount pay_amount * pay_rate / 10 truncated; for
		// example 300 and 2 give 60.
		m_PayRebate.IsPayRebate = true;
		m_PayRebate.PayRebates = (int)(msg.pay_amount * msg.pay_rate / 10);
	}
	public void Process(msgtoGameNotifyPayReturn msg)
	{
		if (msg == null)
		{
			return;
		}
		if (m_PayRebate == null)
		{
			m_PayRebate = new PayRebate();
		}
		
		// Marks the rebate as delivered, recomputes the same amount and passes it to
		// DelegatePayRebate.
		m_PayRebate.IsPayRebate = false;
		m_PayRebate.PayRebates = (int)(msg.pay_amount * msg.pay_rate / 10);
		if (DelegatePayRebate != null)
		{
			DelegatePayRebate(m_PayRebate.PayRebates);
		}
	}
	#endregion

	#region 外挂通知
	public void Process(msgWaiGuaNotify msg)
	{
		// Shows the PlayerData10 tip; confirming it logs out through On_ConfirmWaiGua.
		SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData10"),On_ConfirmWaiGua);
	}

	
	private void On_ConfirmWaiGua(bool yes, object param)
	{
		if (yes)
		{
			Logout();
		}
	}
	#endregion
	#endregion
}
