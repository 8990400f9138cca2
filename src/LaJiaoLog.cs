/*
 * Holds four small chat UI pieces. ChatRecordCell shows a player name and passes it to a selection
 * callback when clicked. ChatRecordGrid lists such cells and hides itself when a click lands on
 * anything other than itself or one of its cells. ChatUrlClick reads the link under a click on its
 * label and stores the raid, boss and chapter ids in GuildData. After a confirm dialog it opens
 * the guild boss raid UI if the current time falls in one of two daily windows. NumTip is a
 * counter badge.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class ChatRecordCell : MonoBehaviour
{
	#region Member
	public delegate void HandlerSelect(string name);
	[SerializeField]
	private UILabel _labelName;

	/// <summary>
	/// Set by Init. While null, clicks are ignored.
	/// </summary>
	private HandlerSelect DelegateSelect;
	private string _name;
	public string PlayerName
	{
		get
		{
			return _name;
		}
	}

	#endregion Member

	#region Function

	public void Init(string name,ChatRecordCell.HandlerSelect onDelegate)
	{
		_name = name;
		DelegateSelect = onDelegate;
		_labelName.SetTextEx(name);
	}

	void OnClick()
	{
		if (DelegateSelect != null)
		{
			DelegateSelect(_name);
		}
	}
	
	#endregion Function
}

public class ChatRecordGrid : UI_LoopGrid<ChatRecordCell, string>
{
	#region Function

	void OnEnable()
	{
		UICamera.onClick += OnCameraClick;
	}

	void OnDisable()
	{
		UICamera.onClick -= OnCameraClick;
	}

	/// <summary>
	/// UICamera.onClick fires for every click in the UI. A click counts as inside only when the
	/// clicked object is the grid itself or the gameObject of one of its items.
	/// </summary>
	void OnCameraClick(GameObject obj)
	{
		if(gameObject == obj)
		{
			return;
		}
		foreach(var item in itemList)
		{
			if(obj == item.Value.gameObject)
			{
				return;
			}
		}
		gameObject.SetActiveEx(false);
	}
	#endregion Function
}

public class ChatUrlClick : MonoBehaviour
{
	#region Member
	/// <summary>
	/// Taken from the first link field. It is the key into m_DicGuildBossTeam and the argument
	/// passed to OpenUI.
	/// </summary>
	private uint id = 0;
	#endregion  Member
    #region Function
	/// <summary>
	/// Two daily windows, A and B, stored as times of day. They are reloaded from raid rules on
	/// each link click.
	/// </summary>
	private TimeSpan StartTimeA;
	private TimeSpan EndTimeA;
	private TimeSpan StartTimeB;
	private TimeSpan EndTimeB;

	/// <summary>
	/// 设置开启工会boss的文字区域
	/// </summary>
	public List<string> GetBossInfo(string str)
	{
		// Expects at least three comma-separated parts and ignores any extra ones. Fewer than
		// three throws when indexing, so "7,3,2" works but "7,3" does not.
		string[] s = str.Split(',');
		List<string> l = new List<string>();
		l.Add(s[0]);
		l.Add(s[1]);
		l.Add(s[2]);
		return l;

	}

	private void InitActivityTime()
	{
		StartTimeA = GetActivityTime(DataLoad.Instance.GetRaidRuleText("RaidTime1"));
		EndTimeA = GetActivityTime(DataLoad.Instance.GetRaidRuleText("RaidTime2"));
		StartTimeB = GetActivityTime(DataLoad.Instance.GetRaidRuleText("RaidTime3"));
		EndTimeB = GetActivityTime(DataLoad.Instance.GetRaidRuleText("RaidTime4"));
	}
	/// <summary>
	/// 单击事件，传入相应的boss，章节，地图信息
	/// </summary>
	void OnClick()
	{
		UILabel label = gameObject.GetComponent<UILabel>();
		string tex = label.GetUrlAtPosition(UICamera.lastHit.point);
		if (!StringHelper.IsNullOrBlank(tex))
		{
			List<string> list = new List<string>();
			list.AddRange(GetBossInfo(tex));
			InitActivityTime();
			id = (uint)IntHelper.Parse(list[0]);
			CsharpSingleton<GuildData>.Instance.RaidEctypeId = IntHelper.Parse(list[1]);
			// Field 1 is written to both RaidEctypeId and BossEctypeID; field 2 is ChapterID.
			CsharpSingleton<GuildData>.Instance.BossEctypeID = IntHelper.Parse(list[1]);
			CsharpSingleton<GuildData>.Instance.ChapterID = IntHelper.Parse(list[2]);
			// The preference stored under the player's name holds a time. The join dialog is
			// offered only once more than RaidKickCd seconds have passed since that time;
			// otherwise ChatUrlClick2 is shown.
			if (PlayerPrefs.GetString(PlayerData.Instance.Name) == null)
			{
				SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("ChatUrlClick1"), btnYesNo);
			}
			else
			{
				if ((DateTimeHelper.Now - DateTimeHelper.Parse(PlayerPrefs.GetString(PlayerData.Instance.Name))).TotalSeconds > DataLoad.Instance.GetRaidRuleNum("RaidKickCd"))
				{
					SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("ChatUrlClick1"), btnYesNo);
				}
				else
				{
					SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("ChatUrlClick2"), true);
				}
			}
		}
	}
	private void btnYesNo(bool value, object parm)
	{
		if (value)
		{
			// Stops when BossTime has used up all of BattleTime.
			if((DataLoad.Instance.GetRaidRuleNum("BattleTime") - CsharpSingleton<GuildData>.Instance.BossTime) <= 0)
			{
				SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("ChatUrlClick3"), true);
				return ;
			}
			// With any teams recorded, the player may join only a team that exists for id and has
			// members. Nothing happens otherwise, and a player already in that team gets
			// ChatUrlClick4.
			if (CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam.Count != 0)
			{
				if (CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam.ContainsKey((int)id) && CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam[(int)id].userdata.Count > 0)
				{
					foreach (clientmsg.toUserPVPFightData m in CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam[(int)id].userdata)
					{
						if (m.charinfo.name.Equals(PlayerData.Instance.Name))
						{
							SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("ChatUrlClick4"), true);
							return;
						}
					}
					DateTime now = DateTimeHelper.Now;
					TimeSpan current = new TimeSpan(now.Hour, now.Minute, now.Second);
					// Compares time of day with inclusive bounds. With window A set to 12:00:00 to
					// 13:00:00, a click at 12:30:00 opens the raid.
					if (current >= StartTimeA && current <= EndTimeA || current >= StartTimeB && current <= EndTimeB)
					{
						CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Guild);
						CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Chat);
						CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_GuildBossRaid);
						SceneCommon.Instance.OpenUI(UIFlag.UI_GuildBossRaid, id);
					}
					else
					{
						SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("ChatUrlClick5"), true);
					}
				}
			}
			else
			{
				DateTime now = DateTimeHelper.Now;
				TimeSpan current = new TimeSpan(now.Hour, now.Minute, now.Second);
				if (current >= StartTimeA && current <= EndTimeA || current >= StartTimeB && current <= EndTimeB)
				{
					// Here chat is closed after the raid UI opens, and the guild UI is not closed.
					CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_GuildBossRaid);
					SceneCommon.Instance.OpenUI(UIFlag.UI_GuildBossRaid, id);
					CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Chat);
				}
				else
				{
					SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("ChatUrlClick5"), true);
				}
			}
		}
	}
	/// <summary>
	/// 输入活动时间计算
	/// </summary>
	private TimeSpan GetActivityTime(string str)
	{
		if (StringHelper.IsNullOrBlank(str))
		{
			Debug.LogError("The time info is null!");
		}
		// "12,30,0" becomes 12:30:00. Both errors are only logged, and the method goes on.
		int[] bossNum = str.ToIntArray();
		if (bossNum.Length < 3)
		{
			Debug.LogError("CSV was wrong");
		}
		TimeSpan time = new TimeSpan(bossNum[0], bossNum[1], bossNum[2]);  //当天活动时间
		return time;
	}
	#endregion Function
}

/// <summary>
/// Root is shown only for positive counts, and the label caps at 99, so 150 shows "99". As a struct
/// it is copied on assignment, so calls must go through the field itself for the count to persist.
/// </summary>
[Serializable]
struct NumTip
{
	public GameObject Root;
	public UILabel Label;
	int _num;

	public void SetNum(int num)
	{
		_num = num;
		Init();
	}

	public void IncreaseNum()
	{
		++_num;
		Init();
	}

	public void DecreaseNum()
	{
		--_num;
		Init();
	}

	void Init()
	{
		Root.SetActiveEx(_num > 0);
		Label.SetTextEx(_num <= 99 ? _num.ToString() : "99");
	}
}
