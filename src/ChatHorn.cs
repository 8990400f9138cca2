/*
 * Runs the horn panel that sends a player's broadcast chat message. Init shows today's date and
 * the diamond cost of the next use. Update shows how many characters remain against a 40-character
 * limit. OnBtnSend runs checks on mute, VIP rights, cooldown, diamonds, empty text, length and
 * blocked words before sending the request. The server's reply arrives through
 * ChatData.DelagateHorn, which is subscribed only while the panel is enabled, and OnAckSend then
 * hides the panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ChatHorn : MonoBehaviour
{
	#region Member

	[SerializeField]
	private UIInput _inputHorn;

	[SerializeField]
	private UILabel _LabelDiamond;

	[SerializeField]
	private UILabel _LabelTime;

	[SerializeField]
	private UILabel _LableLeftNum;

	#endregion Member
	#region Function

	private void OnEnable()
	{
		// Paired with the removal in OnDisable, so only an enabled panel gets the reply and no
		// handler stays registered after the panel is hidden.
		ChatData.DelagateHorn += OnAckSend;
	}

	void Update()
	{
		string content = _inputHorn.value;
		// With 35 characters this gives 5, shown with ChatHorn1; with 43 it gives -3, so ChatHorn2
		// shows 3 characters over.
		int nLeftnum = 40 - content.Length;
		if (nLeftnum >= 0)
		{
			_LableLeftNum.SetTextEx(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("ChatHorn1"), nLeftnum));
		}
		else
		{
			_LableLeftNum.SetTextEx(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("ChatHorn2"), Mathf.Abs(nLeftnum)));
		}
	}
   
	private void OnDisable()
	{
		ChatData.DelagateHorn -= OnAckSend;
	}

	public void Init()
	{
		// Pads the year to four digits and the month and day to two.
		_LabelTime.SetTextEx(StringHelper.FormatEx("{0:D4}.{1:D2}.{2:D2}",DateTimeHelper.Now.Year,DateTimeHelper.Now.Month,DateTimeHelper.Now.Day));
		string strCount = DataLoad.Instance.enumText("HornCost");
		// HornCost is a list of per-use costs indexed by HornCount. Counts past the end use the
		// last cost, so with 3 costs and HornCount 5 index 2 is used. An empty list makes the
		// index -1, and the range check leaves the label unchanged.
		List<int> list = new List<int>(strCount.ToIntArray());
		int nTimes = ChatData.Instance.HornCount;
		if (nTimes >= list.Count)
		{
			nTimes = list.Count - 1;
		}
		if(nTimes < list.Count && nTimes >= 0)
		{
			if (PlayerData.Instance.Diamond < list[nTimes])
			{
				// The cost gets a leading markup tag when the player has fewer diamonds than it.
				_LabelDiamond.SetTextEx("[ff0000]" + list[nTimes]);
			}
			else
			{
				_LabelDiamond.SetTextEx(list[nTimes].ToString());
			}
		}
	}

	public void OnBtnSend()
	{
		if(DateTimeHelper.Now < PlayerData.Instance.ShutupTime)
		{
			// Only the Minutes component is shown, so a remaining 1 h 5 min displays 5.
			TimeSpan leftTime = PlayerData.Instance.ShutupTime - DateTimeHelper.Now;
			SceneCommon.Instance.OpenMessageBox(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("ChatHorn3"), leftTime.Minutes), null,null);
			return;
		}
		VIP vip = DataLoad.Instance.GetVIP(PlayerData.Instance.Vip);
		if(vip == null)
		{
			return;
		}
		if (!vip.IsUseSpeaker)
		{
			int needVip = DataLoad.Instance.GetVipUseHornLevel();
			SceneCommon.Instance.ShowTips(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("ChatHorn4"), needVip),true);
			return;
		}
		int nCDTime = DataLoad.Instance.enumValue("HornCD");
		TimeSpan useTime = DateTimeHelper.Now - ChatData.Instance.LastHornTime;
		// With HornCD 60 and a last use 20 s ago, the message shows 40 s left. A LastHornTime in
		// the future gives a negative span, which the next check handles.
		if (useTime.TotalSeconds >= 0 && useTime.TotalSeconds < nCDTime)
		{
			SceneCommon.Instance.OpenMessageBox(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("ChatHorn5"),nCDTime - (int)useTime.TotalSeconds), null, null);
			return;
		}
		if (useTime.TotalSeconds < 0)
		{
			Debug.LogError("error LastHornTime time");
			return;
		}
		string strCount = DataLoad.Instance.enumText("HornCost");
		List<int> list = new List<int>(strCount.ToIntArray());
		// Same cost lookup as Init, so the shown price and this check agree.
		int nTimes = ChatData.Instance.HornCount;
		if (nTimes >= list.Count)
		{
			nTimes = list.Count - 1;
		}
		if (nTimes < list.Count && nTimes >= 0)
		{
			if (PlayerData.Instance.Diamond < list[nTimes])
			{
				SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
				return;
			}
		}
		string content = _inputHorn.value;
		if (StringHelper.IsNullOrBlank(content))
		{
			return;
		}
		// Same 40-character limit that Update counts against.
		if (content.Length > 40)
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("ChatHorn6"),true);
			return;
		}
		// Returns the matched blocked word, or blank when none matches. That word is then shown in
		// the tip.
		string bWord = DataLoad.Instance.MatchWordBlock(content);
		if (!StringHelper.IsNullOrBlank(bWord))
		{
			SceneCommon.Instance.ShowTips(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("ChatHorn7"), bWord),true);
			return;
		}
		NetMsg.Instance.SendMsgReqHorn(content);
		// Cleared as soon as the request is sent, before the reply arrives.
		_inputHorn.value = string.Empty;
	}

	/// <summary>
	/// Failure results mean the server rejected a send that passed these client checks, so they are
	/// only logged. The panel is hidden after every result, including results not listed here.
	/// </summary>
	private void OnAckSend(clientmsg.msgAckHorn.Result result)
	{
		switch(result)
		{
		case clientmsg.msgAckHorn.Result.R_Succ:
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("ChatHorn8"),true);
			break;
		case clientmsg.msgAckHorn.Result.R_Fail_CDLimit:
			Debug.LogError("Horn error CD verify between Client and Sever");
			break;
		case clientmsg.msgAckHorn.Result.R_Fail_DiamondLimit:
			Debug.LogError("Horn error Diamond verify between Client and Sever");
			break;
		case clientmsg.msgAckHorn.Result.R_Fail_VipLimit:
			Debug.LogError("Horn error VIP verify between Client and Sever");
			break;
		}
		gameObject.SetActiveEx(false);
	}

	public void OnBtnClose()
	{
		gameObject.SetActiveEx(false);
	}

	#endregion Function
}
