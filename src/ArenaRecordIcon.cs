/*
 * One row of the fight record list, drawn from the local player's point of view. Init first works
 * out whether the player attacked, then derives the win or loss and the rival's id, name, head and
 * frame. It then fills the head, description text, win/lose flag, background and rank change. The
 * revenge button and the head click pass the row to their handlers, which read RivalRoleId and
 * RivalName.
 */
using clientmsg;
using System;
using UnityEngine;


public class ArenaRecordIcon : MonoBehaviour
{
	public delegate void RevengeHandler(ArenaRecordIcon icon);

	public ArenaRecordIcon.RevengeHandler OnRevenge;
	public ArenaRecordIcon.RevengeHandler OnLookup;
	[SerializeField]
	private UISprite _SpriteBg;
	[SerializeField]
	private UISprite _SpriteFlag;
	[SerializeField]
	private UITexture _SpriteHead;
	[SerializeField]
	private UITexture _HeadFrame;
	[SerializeField]
	private UILabel _LabelDesc;
	[SerializeField]
	private GameObject _Button;
	[SerializeField]
	private GameObject m_UP;
	[SerializeField]
	private GameObject m_Down;
	[SerializeField]
	private UILabel m_UporDownNum;
	private int _rivalRoleId;
	private string _rivalName;

	public int RivalRoleId
	{
		get
		{
			return this._rivalRoleId;
		}
	}

	public string RivalName
	{
		get
		{
			return this._rivalName;
		}
	}

	public void Init(PVPFightRecord record)
	{
		bool selfIsAttacker;
		// When both ids are set, the player is matched by role id. If either id is 0, the attacker
		// name is compared with the player name instead.
		if (record.atk_charid != 0u && record.def_charid != 0u)
		{
			selfIsAttacker = PlayerData.Instance.RoleID == (long)record.atk_charid;
		}
		else
		{
			selfIsAttacker = PlayerData.Instance.Name.Equals(record.atk_name);
		}
		// An attacker wins when atk_win is true. A defender wins when it is false.
		bool selfWin = !selfIsAttacker ? !record.atk_win : record.atk_win;
		this._rivalRoleId = !selfIsAttacker ? (int)record.atk_charid : (int)record.def_charid;
		this._rivalName = !selfIsAttacker ? record.atk_name : record.def_name;
		int rivalHead = (int)(!selfIsAttacker ? record.atk_head : record.def_head);
		int rivalHeadFrame = (int)(!selfIsAttacker ? record.atk_headframe : record.def_headframe);
		// The revenge button shows only when the player defended and lost.
		MTExtensions.SetActiveEx(this._Button, !selfWin && !selfIsAttacker);
		this._SpriteHead.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon(rivalHead)), true);
		string headFrameName = CsharpSingleton<DataLoad>.Instance.GetHeadFrameName(rivalHeadFrame);
		if (StringHelper.Valid(headFrameName))
		{
			MTExtensions.SetActiveEx((Component)this._HeadFrame, true);
			this._HeadFrame.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(headFrameName), false);
		}
		else
			MTExtensions.SetActiveEx((Component)this._HeadFrame, false);
		this._LabelDesc.SetTextEx(this.ParseRecord(record, selfIsAttacker));
		this._SpriteFlag.SetSpriteEx(!selfWin ? "jjc-lose" : "jjc-win", true);
		this._SpriteBg.SetSpriteEx(!selfWin ? "jjc-yingsedi" : "jjc-jinsedi", true);
		this.SetNum(record, selfIsAttacker);
	}

	/// <summary>
	/// All rank change markers are hidden first. They show only when the attacker won and
	/// def_ranking is lower than atk_ranking. The attacker gets a green up arrow and the defender a
	/// red down arrow, with the same number in NGUI colour tags. Example: atk_ranking 120 and
	/// def_ranking 100 shows 20.
	/// </summary>
	private void SetNum(PVPFightRecord record, bool selfIsAttacker)
	{
		if (selfIsAttacker)
		{
			MTExtensions.SetActiveEx(this.m_UP, false);
			MTExtensions.SetActiveEx(this.m_Down, false);
			MTExtensions.SetActiveEx((Component)this.m_UporDownNum, false);
			if (!record.atk_win || (int)record.def_ranking >= (int)record.atk_ranking)
				return;
			MTExtensions.SetActiveEx((Component)this.m_UporDownNum, true);
			MTExtensions.SetActiveEx(this.m_UP, true);
			this.m_UporDownNum.SetTextEx("[00ff4e]" + (object)((int)record.atk_ranking - (int)record.def_ranking) + "[-]");
		}
		else
		{
			MTExtensions.SetActiveEx(this.m_UP, false);
			MTExtensions.SetActiveEx(this.m_Down, false);
			MTExtensions.SetActiveEx((Component)this.m_UporDownNum, false);
			if (!record.atk_win || (int)record.def_ranking >= (int)record.atk_ranking)
				return;
			MTExtensions.SetActiveEx((Component)this.m_UporDownNum, true);
			MTExtensions.SetActiveEx(this.m_Down, true);
			this.m_UporDownNum.SetTextEx("[ff0000]" + (object)((int)record.atk_ranking - (int)record.def_ranking) + "[-]");
		}
	}

	private string ParseRecord(PVPFightRecord record, bool selfIsAttacker)
	{
		string timeText = string.Empty;
		DateTime fightTime = record.fight_time.FromTimestamp();
		// Days counts calendar dates, not 24-hour spans. A fight at 23:50 yesterday viewed at
		// 00:10 gives 1. Days 0, 1 and 2 each have a template with hour and minute, and older
		// fights use a template that also takes the day count.
		TimeSpan elapsed = DateTimeHelper.Now.Date - fightTime.Date;
		if (elapsed.Days == 0)
			timeText = CsharpSingleton<DataLoad>.Instance.GetClientTips("ArenaRecordIcon1").FormatEx(fightTime.Hour, fightTime.Minute);
		else if (elapsed.Days == 1)
			timeText = CsharpSingleton<DataLoad>.Instance.GetClientTips("ArenaRecordIcon2").FormatEx(fightTime.Hour, fightTime.Minute);
		else if (elapsed.Days == 2)
			timeText = CsharpSingleton<DataLoad>.Instance.GetClientTips("ArenaRecordIcon3").FormatEx(fightTime.Hour, fightTime.Minute);
		else
			timeText = CsharpSingleton<DataLoad>.Instance.GetClientTips("ArenaRecordIcon4").FormatEx((object)elapsed.Days, fightTime.Hour, fightTime.Minute);
		if (selfIsAttacker)
		{
			// ArenaRecordIcon5 is the default suffix. A winning attacker whose rank changed gets
			// ArenaRecordIcon6 with def_ranking instead.
			string rankText = CsharpSingleton<DataLoad>.Instance.GetClientTips("ArenaRecordIcon5");
			if (record.atk_win && (int)record.def_ranking < (int)record.atk_ranking)
				rankText = CsharpSingleton<DataLoad>.Instance.GetClientTips("ArenaRecordIcon6").FormatEx((object)record.def_ranking);
			// Attacker rows use ArenaRecordIcon7 for a win and 8 for a loss, with the defender's
			// name. Defender rows below use 10 and 11 with the attacker's name.
			if (record.atk_win)
				return CsharpSingleton<DataLoad>.Instance.GetClientTips("ArenaRecordIcon7").FormatEx(timeText, record.def_name) + rankText;
			return CsharpSingleton<DataLoad>.Instance.GetClientTips("ArenaRecordIcon8").FormatEx(timeText, record.def_name) + rankText;
		}
		string defendRankText = CsharpSingleton<DataLoad>.Instance.GetClientTips("ArenaRecordIcon5");
		// Uses the same condition as SetNum, so the text and the arrow always agree. The
		// defender's suffix takes atk_ranking.
		if (record.atk_win && (int)record.def_ranking < (int)record.atk_ranking)
			defendRankText = CsharpSingleton<DataLoad>.Instance.GetClientTips("ArenaRecordIcon9").FormatEx((object)record.atk_ranking);
		if (record.atk_win)
			return CsharpSingleton<DataLoad>.Instance.GetClientTips("ArenaRecordIcon10").FormatEx(timeText, record.atk_name) + defendRankText;
		return CsharpSingleton<DataLoad>.Instance.GetClientTips("ArenaRecordIcon11").FormatEx(timeText, record.atk_name) + defendRankText;
	}

	public void OnBtnRevenge()
	{
		if (this.OnRevenge == null)
			return;
		this.OnRevenge.Invoke(this);
	}

	public void OnBtnHead()
	{
		if (this.OnLookup == null)
			return;
		this.OnLookup.Invoke(this);
	}
}
