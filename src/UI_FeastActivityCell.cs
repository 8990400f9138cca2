/*
 * Draws one reward row of the feast grid and claims it. Init looks up the config row for a reach
 * entry's index, shows up to four award icons and picks one of three button states. BtnGet sends a
 * claim request only inside the award window. Every enabled cell receives the acknowledgement, but
 * only the cell whose index matches shows the reward popup and, after a short delay, any heroes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_FeastActivityCell : MonoBehaviour
{
	[SerializeField]
	private UILabel m_LabelTittle;
	[SerializeField]
	private GameObject m_ButtonCanGet;
	[SerializeField]
	private GameObject m_ButtonCanNotGet;
	[SerializeField]
	private UILabel m_LabelCanGet;
	[SerializeField]
	private List<ItemIcon> m_lstAwardIcon;
	[SerializeField]
	private GameObject m_LabelGet;
	[SerializeField]
	private GameObject m_Button;

	private int _Type;
	private int _Index;

	/// <summary>
	/// True only in the claimable state set by InitButton; BtnGet refuses otherwise.
	/// </summary>
	private bool canGet;

	/// <summary>
	/// Award window from the config row; BtnGet claims only strictly between these two times.
	/// </summary>
	private DateTime StartTime;
	private DateTime EndTime;

	private void OnEnable()
	{
		MessageDispatcher.msgAckGetNewActivityAward += new MessageHandler<clientmsg.msgAckGetNewActivityAward>.DelegateProcess(this.AckGetAward);
	}

	private void OnDisable()
	{
		MessageDispatcher.msgAckGetNewActivityAward -= new MessageHandler<clientmsg.msgAckGetNewActivityAward>.DelegateProcess(this.AckGetAward);
	}

	/// <summary>
	/// A null entry or a missing config row returns early, leaving the cell's previous content in
	/// place.
	/// </summary>
	public void Init(clientmsg.NewActivityReach data)
	{
		if (data == null)
		{
			return;
		}
		NewActivity newActivity = CsharpSingleton<DataLoad>.Instance.GetNewActivity((int)data.index);
		if (newActivity == null)
		{
			return;
		}
		this.StartTime = DateTimeHelper.Parse(newActivity.AwardStartTime);
		this.EndTime = DateTimeHelper.Parse(newActivity.AwardEndTime);
		this.m_LabelTittle.SetTextEx(newActivity.StartText);
		this._Type = newActivity.Type;
		this._Index = (int)data.index;
		this.InitAwardIcon(newActivity);
		this.InitButton(data);
	}

	/// <summary>
	/// Three states: reach met and not yet taken shows the claim button; reach met and taken hides
	/// the button and shows the taken marker; reach not met shows the disabled button.
	/// </summary>
	private void InitButton(clientmsg.NewActivityReach data)
	{
		if (CsharpSingleton<ActivityData>.Instance.ReachAwardCheck(this._Type, this._Index))
		{
			this.m_Button.SetActiveEx(true);
			if (!data.getAward)
			{
				this.m_ButtonCanGet.SetActiveEx(true);
				this.m_ButtonCanNotGet.SetActiveEx(false);
				this.m_LabelCanGet.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FeastActivityCell1"));
				this.m_LabelGet.SetActiveEx(false);
				this.canGet = true;
			}
			else
			{
				this.m_ButtonCanGet.SetActiveEx(false);
				this.m_ButtonCanNotGet.SetActiveEx(false);
				this.m_LabelCanGet.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FeastActivityCell2"));
				this.m_Button.SetActiveEx(false);
				this.m_LabelGet.SetActiveEx(true);
				this.canGet = false;
			}
		}
		else
		{
			this.m_Button.SetActiveEx(true);
			this.m_ButtonCanGet.SetActiveEx(false);
			this.m_ButtonCanNotGet.SetActiveEx(true);
			this.m_LabelCanGet.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FeastActivityCell3"));
			this.m_LabelGet.SetActiveEx(false);
			this.canGet = false;
		}
	}

	/// <summary>
	/// Award slot n fills icon n − 1, so a slot with Number zero leaves a hidden gap rather than
	/// shifting later awards forward.
	/// </summary>
	private void InitAwardIcon(NewActivity data)
	{
		for (int i = 0; i < this.m_lstAwardIcon.Count; i++)
		{
			this.m_lstAwardIcon[i].SetActiveEx(false);
		}
		if (data.Number1 != 0)
		{
			this.m_lstAwardIcon[0].SetActiveEx(true);
			this.m_lstAwardIcon[0].Init(data.Award1, data.Number1, 0);
		}
		if (data.Number2 != 0)
		{
			this.m_lstAwardIcon[1].SetActiveEx(true);
			this.m_lstAwardIcon[1].Init(data.Award2, data.Number2, 0);
		}
		if (data.Number3 != 0)
		{
			this.m_lstAwardIcon[2].SetActiveEx(true);
			this.m_lstAwardIcon[2].Init(data.Award3, data.Number3, 0);
		}
		if (data.Number4 != 0)
		{
			this.m_lstAwardIcon[3].SetActiveEx(true);
			this.m_lstAwardIcon[3].Init(data.Award4, data.Number4, 0);
		}
	}

	public void BtnGet()
	{
		if (!this.canGet)
		{
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FeastActivity4"), true, TipsType.None);
			return;
		}
		if (DateTimeHelper.Now < this.EndTime && DateTimeHelper.Now > this.StartTime)
		{
			// Claimability is checked again through ActivityData before sending; if that check
			// fails, nothing is shown.
			if (CsharpSingleton<ActivityData>.Instance.CanGetNewActivityItem(this._Type, this._Index))
			{
				NetMsg.Instance.SendmsgReqGetNewActivityAward(this._Index);
			}
		}
		else
		{
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FeastActivity5"), true, TipsType.None);
		}
	}

	private void AckGetAward(clientmsg.msgAckGetNewActivityAward msg)
	{
		// Every cell receives every acknowledgement, so the index filter limits the popup to one
		// cell.
		if ((long)((ulong)msg.index) != (long)this._Index || !CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.ContainsKey(this._Type))
		{
			return;
		}
		foreach (clientmsg.NewActivityReach current in CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[this._Type].lstreach)
		{
			if (current.index == msg.index)
			{
				List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
				List<KeyValuePair<int, int>> list2 = new List<KeyValuePair<int, int>>();
				List<ItemDrop> list3 = new List<ItemDrop>();
				NewActivity newActivity = CsharpSingleton<DataLoad>.Instance.GetNewActivity((int)msg.index);
				if (newActivity == null)
				{
					return;
				}
				if (newActivity.Number1 != 0)
				{
					list3.Add(new ItemDrop(newActivity.Award1, newActivity.Number1));
				}
				if (newActivity.Number2 != 0)
				{
					list3.Add(new ItemDrop(newActivity.Award2, newActivity.Number2));
				}
				if (newActivity.Number3 != 0)
				{
					list3.Add(new ItemDrop(newActivity.Award3, newActivity.Number3));
				}
				if (newActivity.Number4 != 0)
				{
					list3.Add(new ItemDrop(newActivity.Award4, newActivity.Number4));
				}
				// Hero items are split off from the rest. The others are passed by ref to
				// GetActivityResource with the ids shown, and the totals go to ShowReward.
				using (List<ItemDrop>.Enumerator enumerator2 = list3.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						ItemDrop current2 = enumerator2.Current;
						ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(current2.ItemID);
						if (itemData.Kind == ItemType.Hero)
						{
							list2.Add(new KeyValuePair<int, int>(current2.ItemID, current2.ItemNum));
						}
						else
						{
							list.Add(new KeyValuePair<int, int>(current2.ItemID, current2.ItemNum));
						}
					}
				}
				int activityResource = ItemHelper.GetActivityResource(1, ref list);
				int activityResource2 = ItemHelper.GetActivityResource(5, ref list);
				int activityResource3 = ItemHelper.GetActivityResource(3, ref list);
				int activityResource4 = ItemHelper.GetActivityResource(4, ref list);
				int activityResource5 = ItemHelper.GetActivityResource(2, ref list);
				SceneCommon.Instance.ShowReward(list, activityResource, activityResource2, activityResource3, activityResource4, activityResource5);
				if (list2.Count > 0)
				{
					// Heroes appear after 0.2 s per non-hero entry left in the list, e.g. three
					// entries wait 0.6 s.
					base.StartCoroutine(this.ShowHero((float)list.Count * 0.2f, list2));
				}
				break;
			}
		}
	}

	/// <summary>
	/// Shows each hero's profession in turn, skipping items without data or without a job for their
	/// ComposeTarget.
	/// </summary>
	private IEnumerator ShowHero(float time, List<KeyValuePair<int, int>> listHero)
	{
		yield return new WaitForSeconds(time);
		for (int i = 0; i < listHero.Count; i++)
		{
			ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(listHero[i].Key);
			if (item == null)
			{
				continue;
			}
			Job job = CsharpSingleton<DataLoad>.Instance.GetJob(item.ComposeTarget);
			if (job == null)
			{
				continue;
			}
			SceneCommon.Instance.ShowHero(job.Profession);
		}
	}
}
