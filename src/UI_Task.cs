/*
 * Shows the player's main and daily tasks as a grid with one entry per task kind, a detail pane
 * for the selected kind, and red-dot marks on both tabs. Turning a tab toggle on records which
 * list is shown, clears the selection and calls Init. Init groups the tasks with SortTask, fills
 * the grid through OnItemInit and fills the detail pane through SetTaskDetail. The selected kind,
 * the list of group heads and the active tab live in fields that the button handlers and the
 * network message handlers read. The static EnableReceive and GetProgress helpers compute
 * claimability and progress from player data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class UI_Task : UIForm
{
	[SerializeField]
	private UILabel m_LabelName;

	[SerializeField]
	private UILabel m_LabelDesc;

	[SerializeField]
	private UIButton m_ButtonReward;

	[SerializeField]
	private UIButton m_ButtonNavigation;

	[SerializeField]
	private GameObject m_DetailRoot;

	[SerializeField]
	private GridTask m_Grid;

	[SerializeField]
	private List<ItemIcon> m_RewardIcons = new List<ItemIcon>();

	[SerializeField]
	private GameObject m_MainMark;

	[SerializeField]
	private GameObject m_DetailMark;

	[SerializeField]
	private TweenPosition m_ItemTween;

	[SerializeField]
	private UILabel _LabelUnlockDaliyTask;

	[SerializeField]
	private UIScrollView m_ScrollView;

	[SerializeField]
	private UIToggle m_ToggleMain;

	[SerializeField]
	private UIToggle m_ToggleDaily;

	[SerializeField]
	private GameObject m_TaskNoneBg;

	/// <summary>
	/// Latch set the first time the main tab shows an empty list, so the automatic switch to the
	/// daily tab happens at most once.
	/// </summary>
	private bool showMainTask;

	/// <summary>
	/// Task ID of the head of each kind group, in grid order. OnBtnReward and OnRecordUpdate search
	/// it by kind to find the task the detail pane refers to.
	/// </summary>
	private List<int> m_DataList = new List<int>();

	/// <summary>
	/// Kind of the selected task; 0 means nothing is selected, and Init then adopts the kind of the
	/// first group's head.
	/// </summary>
	private int m_SelectTaskKind;

	/// <summary>
	/// True while the main list is shown and false while the daily list is shown; the message
	/// handlers use it to decide which list to rebuild.
	/// </summary>
	private bool bMainTask;

	/// <summary>
	/// Every handler added here is removed in OnDisable. The unlock hint stays visible only while
	/// the player's level is below DailyTaskUnlock. Farm info is requested when not yet cached,
	/// because GetProgress for kind 27 reads the mine info and Navigation for kind 27 needs all
	/// three infos.
	/// </summary>
	private void OnEnable()
	{
		CsharpSingleton<GuideAgent>.Instance.EnterModule("Task");
		NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("jiemian"));
		MessageDispatcher.msgRefreshTaskData += OnRecordUpdate;
		MessageDispatcher.msgTask += OnMsgTask;
		MessageDispatcher.msgCompleteTaskRes += OnTaskComplete;
		MessageDispatcher.msgSpotGoldRes += OnMsgSpotGoldRes;
		m_ToggleMain.startsActive = true;
		_LabelUnlockDaliyTask.gameObject.SetActiveEx(PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("DailyTaskUnlock"));
		_LabelUnlockDaliyTask.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task1").FormatEx(CsharpSingleton<DataLoad>.Instance.enumValue("DailyTaskUnlock")));
		if (CsharpSingleton<FarmData>.Instance.m_MineInfo == null)
		{
			NetMsg.Instance.SendmsgReqMineInfo();
		}
		if (CsharpSingleton<FarmData>.Instance.m_ComposeInfo == null)
		{
			NetMsg.Instance.SendmsgReqComposeInfo();
		}
		if (CsharpSingleton<FarmData>.Instance.m_ProduceInfo == null)
		{
			NetMsg.Instance.SendmsgReqProduceInfo();
		}
	}

	private void OnDisable()
	{
		CsharpSingleton<GuideAgent>.Instance.ExitModule("Task");
		MessageDispatcher.msgRefreshTaskData -= OnRecordUpdate;
		MessageDispatcher.msgTask -= OnMsgTask;
		MessageDispatcher.msgCompleteTaskRes -= OnTaskComplete;
		MessageDispatcher.msgSpotGoldRes -= OnMsgSpotGoldRes;
	}

	/// <summary>
	/// If the first group's head has no TaskData while nothing is selected, this returns before
	/// touching the grid. If the selected kind has no group, data stays 0 and SetTaskDetail hides
	/// the detail pane.
	/// </summary>
	private void Init(Dictionary<int, CTask> taskDict)
	{
		m_TaskNoneBg.SetActiveEx(false);
		List<List<CTask>> list = SortTask(taskDict);
		// Example: with sorted groups [kind 5, head 101] and [kind 2, head 230] and no selection,
		// the selected kind becomes 5 and data ends as 101.
		if (m_SelectTaskKind == 0 && list.Count > 0 && list[0].Count > 0)
		{
			TaskData taskData = list[0][0].TaskData;
			if (taskData == null)
			{
				return;
			}
			m_SelectTaskKind = taskData.TaskKind;
		}
		int data = 0;
		m_DataList.Clear();
		for (int i = 0; i < list.Count; i++)
		{
			m_DataList.Add(list[i][0].TaskID);
			TaskData taskData2 = list[i][0].TaskData;
			if (taskData2 != null && m_SelectTaskKind == taskData2.TaskKind)
			{
				data = list[i][0].TaskID;
			}
		}
		// On the main tab the first empty list turns the daily toggle on and sets the latch. The
		// second test then also passes in the same call, so the empty-state background shows at
		// once and on every later empty main list.
		if (bMainTask)
		{
			if (!showMainTask && m_DataList.Count == 0)
			{
				m_ToggleDaily.value = true;
				showMainTask = true;
			}
			if (m_DataList.Count == 0 && showMainTask)
			{
				m_TaskNoneBg.SetActiveEx(true);
			}
		}
		m_Grid.Init(m_DataList, OnItemInit);
		SetTaskDetail(data);
		CanShowMark();
	}

	/// <summary>
	/// Recomputes both tab marks from the player's full main and daily dictionaries, whichever tab
	/// is shown. Only the head of each sorted group is tested. Because completed tasks sort last, a
	/// head is completed only when its whole group is.
	/// </summary>
	public void CanShowMark()
	{
		List<List<CTask>> list = SortTask(PlayerData.Instance.m_MainTask);
		List<List<CTask>> list2 = SortTask(PlayerData.Instance.m_DailyTask);
		List<TaskData> list3 = new List<TaskData>();
		List<TaskData> list4 = new List<TaskData>();
		for (int i = 0; i < list.Count; i++)
		{
			TaskData taskData = list[i][0].TaskData;
			if (taskData != null)
			{
				list3.Add(taskData);
			}
		}
		for (int j = 0; j < list2.Count; j++)
		{
			TaskData taskData2 = list2[j][0].TaskData;
			if (taskData2 != null)
			{
				list4.Add(taskData2);
			}
		}
		// The main mark lights when EnableReceive accepts any main head.
		m_MainMark.SetActive(false);
		foreach (TaskData item in list3)
		{
			if (EnableReceive(item))
			{
				m_MainMark.SetActive(true);
				break;
			}
		}
		m_DetailMark.SetActive(false);
		// The daily mark is considered only once the player reaches DailyTaskUnlock.
		if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("DailyTaskUnlock"))
		{
			foreach (TaskData item2 in list4)
			{
				if (!EnableReceive(item2))
				{
					continue;
				}
				// Finds the CTask whose TaskID equals the claimable head's Index and lights the
				// daily mark only if that task is not completed. The return ends the scan at the
				// first hit.
				foreach (List<CTask> item3 in list2)
				{
					foreach (CTask item4 in item3)
					{
						if (item2.Index == item4.TaskID && !item4.Completed)
						{
							m_DetailMark.SetActive(true);
							return;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Reacts only when the toggle turns on. It clears the selection so Init picks the first group,
	/// then scrolls the grid back to the top.
	/// </summary>
	public void OnToggleMain(bool value)
	{
		if (value)
		{
			bMainTask = true;
			m_SelectTaskKind = 0;
			Init(PlayerData.Instance.m_MainTask);
			m_ScrollView.SetDragAmount(0f, 0f, false);
		}
	}

	/// <summary>
	/// Below DailyTaskUnlock this returns without changing bMainTask, so the previous list stays
	/// shown.
	/// </summary>
	public void OnToggleDaily(bool value)
	{
		if (value)
		{
			if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("DailyTaskUnlock"))
			{
				return;
			}
			CsharpSingleton<GuideAgent>.Instance.EndGuide("Task", "Daily");
			bMainTask = false;
			m_SelectTaskKind = 0;
			Init(PlayerData.Instance.m_DailyTask);
			m_ScrollView.SetDragAmount(0f, 0f, false);
		}
	}

	/// <summary>
	/// Grid callback for each item that gets bound; the icon is highlighted when its task's kind
	/// equals the selected kind.
	/// </summary>
	private void OnItemInit(TaskIcon icon, int taskID)
	{
		if (!(null == icon))
		{
			CTask task = PlayerData.Instance.GetTask(taskID);
			if (task != null)
			{
				InitTaskIcon(icon, task);
				TaskData taskData = task.TaskData;
				if (taskData != null)
				{
					icon.Select(m_SelectTaskKind == taskData.TaskKind);
				}
			}
		}
	}

	/// <summary>
	/// Groups tasks by TaskKind and drops tasks with no TaskData. It then sorts each group and the
	/// list of groups by a key. The key is TaskID, plus 10,000,000 if the task is completed,
	/// otherwise plus 1,000,000 if it is not claimable. Claimable tasks therefore come first in ID
	/// order, then unclaimable ones, then completed ones. Example: claimable 105 gives key 105,
	/// unclaimable 20 gives 1,000,020 and completed 3 gives 10,000,003, so the order is 105, 20, 3.
	/// The three bands stay apart only while IDs stay below 1,000,000.
	/// </summary>
	private List<List<CTask>> SortTask(Dictionary<int, CTask> taskList)
	{
		Dictionary<int, List<CTask>> dictionary = new Dictionary<int, List<CTask>>();
		foreach (KeyValuePair<int, CTask> task in taskList)
		{
			TaskData taskData = task.Value.TaskData;
			if (taskData != null)
			{
				if (dictionary.ContainsKey(taskData.TaskKind))
				{
					dictionary[taskData.TaskKind].Add(task.Value);
				}
				else
				{
					List<CTask> list2 = new List<CTask> { task.Value };
					dictionary[taskData.TaskKind] = list2;
				}
			}
		}
		foreach (KeyValuePair<int, List<CTask>> item in dictionary)
		{
			// Inside a group the TaskData is fetched from DataLoad by TaskID rather than read from
			// CTask.TaskData.
			item.Value.Sort(delegate(CTask x, CTask y)
			{
				int num6 = x.TaskID;
				TaskData task4 = CsharpSingleton<DataLoad>.Instance.GetTask(x.TaskID);
				if (x.Completed)
				{
					num6 += 10000000;
				}
				else if (!EnableReceive(task4))
				{
					num6 += 1000000;
				}
				int num7 = y.TaskID;
				TaskData task5 = CsharpSingleton<DataLoad>.Instance.GetTask(y.TaskID);
				if (y.Completed)
				{
					num7 += 10000000;
				}
				else if (!EnableReceive(task5))
				{
					num7 += 1000000;
				}
				return num6 - num7;
			});
		}
		List<List<CTask>> list = new List<List<CTask>>(dictionary.Values);
		// Groups are ordered by the key of their head. An empty group would count as key 0, but
		// every group is created holding one task.
		list.Sort(delegate(List<CTask> x, List<CTask> y)
		{
			int num2 = ((x.Count > 0) ? x[0].TaskID : 0);
			int num3 = ((y.Count > 0) ? y[0].TaskID : 0);
			if (x.Count > 0)
			{
				TaskData taskData2 = x[0].TaskData;
				if (x[0].Completed)
				{
					num2 += 10000000;
				}
				else if (!EnableReceive(taskData2))
				{
					num2 += 1000000;
				}
			}
			if (y.Count > 0)
			{
				TaskData taskData3 = y[0].TaskData;
				if (y[0].Completed)
				{
					num3 += 10000000;
				}
				else if (!EnableReceive(taskData3))
				{
					num3 += 1000000;
				}
			}
			return num2 - num3;
		});
		return list;
	}

	/// <summary>
	/// Icon state priority is completed, then claimable, then normal; a null task or missing
	/// TaskData empties the icon.
	/// </summary>
	private void InitTaskIcon(TaskIcon icon, CTask task)
	{
		if (task == null)
		{
			icon.Empty();
			return;
		}
		TaskData taskData = task.TaskData;
		if (taskData == null)
		{
			icon.Empty();
		}
		else
		{
			icon.Init(task.TaskID, taskData.TaskName);
			if (task.Completed)
			{
				icon.Completed();
			}
			else if (EnableReceive(taskData))
			{
				icon.EnableReceive();
			}
			else
			{
				icon.NormalState();
			}
		}
	}

	public void OnBtnClose()
	{
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Task", "Close");
		CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
	}

	/// <summary>
	/// Does nothing while no kind is selected, and returns silently if any listed ID lacks table
	/// data. For the selected kind's head it sends a claim request when the task is claimable and
	/// not completed, and the server's reply reaches OnTaskComplete. Otherwise it calls Navigation.
	/// </summary>
	public void OnBtnReward()
	{
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Task", "Enter");
		if (m_SelectTaskKind == 0)
		{
			return;
		}
		int num = 0;
		for (int i = 0; i < m_DataList.Count; i++)
		{
			TaskData task = CsharpSingleton<DataLoad>.Instance.GetTask(m_DataList[i]);
			if (task == null)
			{
				return;
			}
			if (task.TaskKind == m_SelectTaskKind)
			{
				num = m_DataList[i];
			}
		}
		TaskData task2 = CsharpSingleton<DataLoad>.Instance.GetTask(num);
		if (task2 == null)
		{
			return;
		}
		CTask task3 = PlayerData.Instance.GetTask(task2.Index);
		if (task3 != null && !task3.Completed)
		{
			if (EnableReceive(task2))
			{
				NetMsg.Instance.SendTaskReceive(num);
			}
			else
			{
				Navigation(task2);
			}
		}
	}

	/// <summary>
	/// The first three grid slots each end their own guide step. Every loaded grid item is then
	/// re-highlighted by comparing its Index with the chosen icon's, and the detail tween replays
	/// from its start.
	/// </summary>
	public void OnTaskSelect(TaskIcon taskIcon)
	{
		if (m_Grid.GetItemFromIndex(0) == taskIcon)
		{
			CsharpSingleton<GuideAgent>.Instance.EndGuide("Task", "MainTask1");
		}
		if (m_Grid.GetItemFromIndex(1) == taskIcon)
		{
			CsharpSingleton<GuideAgent>.Instance.EndGuide("Task", "MainTask2");
		}
		if (m_Grid.GetItemFromIndex(2) == taskIcon)
		{
			CsharpSingleton<GuideAgent>.Instance.EndGuide("Task", "MainTask3");
		}
		TaskData task = CsharpSingleton<DataLoad>.Instance.GetTask(taskIcon.Index);
		if (task == null)
		{
			return;
		}
		m_SelectTaskKind = task.TaskKind;
		SetTaskDetail(taskIcon.Index);
		foreach (UI_LoopGrid<TaskIcon, int>.Entry<TaskIcon> item in m_Grid.itemList)
		{
			item.Value.Select(item.Value.Index == taskIcon.Index);
		}
		m_ItemTween.ResetToBeginning();
		m_ItemTween.enabled = true;
	}

	/// <summary>
	/// An ID of 0 clears the texts and hides the pane. Otherwise the pane fills only when both the
	/// table data and the player's task exist.
	/// </summary>
	private void SetTaskDetail(int taskID)
	{
		if (taskID == 0)
		{
			m_LabelDesc.SetTextEx(string.Empty);
			m_LabelName.SetTextEx(string.Empty);
			m_DetailRoot.SetActiveEx(false);
			return;
		}
		TaskData task = CsharpSingleton<DataLoad>.Instance.GetTask(taskID);
		if (task != null)
		{
			CTask task2 = PlayerData.Instance.GetTask(taskID);
			if (task2 != null)
			{
				m_DetailRoot.SetActiveEx(true);
				// Removes every bracketed segment from the name, for example "[ff0000]Win[-] 3"
				// becomes "Win 3". The non-greedy match stops at the nearest closing bracket.
				Regex regex = new Regex("\\[.+?\\]");
				string text = regex.Replace(task.TaskName, string.Empty);
				m_LabelName.SetTextEx(text);
				m_LabelDesc.SetTextEx(task.TaskDes);
				m_LabelDesc.text += ProgressStr(task);
				// Exactly three reward slots are filled, so m_RewardIcons must hold at least three
				// icons. Unused slots receive item ID 0, and SetRewardItem hides any slot whose ID
				// has no item data.
				if (task.AwardList.Count > 0)
				{
					SetRewardItem(m_RewardIcons[0], task.AwardList[0].Key, task.AwardList[0].Value);
				}
				else
				{
					SetRewardItem(m_RewardIcons[0], 0, 0);
				}
				if (task.AwardList.Count > 1)
				{
					SetRewardItem(m_RewardIcons[1], task.AwardList[1].Key, task.AwardList[1].Value);
				}
				else
				{
					SetRewardItem(m_RewardIcons[1], 0, 0);
				}
				if (task.AwardList.Count > 2)
				{
					SetRewardItem(m_RewardIcons[2], task.AwardList[2].Key, task.AwardList[2].Value);
				}
				else
				{
					SetRewardItem(m_RewardIcons[2], 0, 0);
				}
				// The reward button needs a claimable, uncompleted task, while the navigation
				// button needs only an unclaimable one. A completed task that is still claimable
				// therefore shows neither button.
				m_ButtonReward.gameObject.SetActiveEx(EnableReceive(task) && !task2.Completed);
				m_ButtonNavigation.gameObject.SetActiveEx(!EnableReceive(task));
			}
		}
	}

	/// <summary>
	/// Hides the icon when the item ID has no item data; otherwise shows the item with the given
	/// count.
	/// </summary>
	private void SetRewardItem(ItemIcon icon, int itemId, int num)
	{
		ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
		if (itemData == null)
		{
			icon.gameObject.SetActiveEx(false);
			return;
		}
		icon.gameObject.SetActiveEx(true);
		icon.Init(itemId, num, 0);
	}

	/// <summary>
	/// Refreshes only the detail pane for the current selection and leaves the grid and the marks
	/// unchanged. It does nothing while no kind is selected.
	/// </summary>
	private void OnRecordUpdate(clientmsg.msgRefreshTaskData msg)
	{
		if (m_SelectTaskKind == 0)
		{
			return;
		}
		int data = 0;
		for (int i = 0; i < m_DataList.Count; i++)
		{
			TaskData task = CsharpSingleton<DataLoad>.Instance.GetTask(m_DataList[i]);
			if (task == null)
			{
				return;
			}
			if (task.TaskKind == m_SelectTaskKind)
			{
				data = m_DataList[i];
			}
		}
		SetTaskDetail(data);
	}

	/// <summary>
	/// Claimability test shared by the sort, the marks, the icons and the buttons; it never looks
	/// at completion. Below TaskUnlock every kind is refused. Kinds 1 and 5 need a level record
	/// keyed by SpecialRequest. Progress kinds compare GetProgress with TaskRequest, and the daily
	/// progress kinds also need DailyTaskUnlock. Example: kind 2 with TaskRequest 30 and player
	/// level 32 returns true. Unlisted kinds return false.
	/// </summary>
	public static bool EnableReceive(TaskData task)
	{
		if (task == null)
		{
			return false;
		}
		if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("TaskUnlock"))
		{
			return false;
		}
		switch (task.TaskKind)
		{
		case 1:
		case 5:
			return PlayerData.Instance.m_HistoryRecord.LevelData.ContainsKey(task.SpecialRequest);
		case 2:
		case 3:
		case 4:
		case 8:
		case 9:
		case 27:
		case 28:
			if (GetProgress(task) >= task.TaskRequest)
			{
				return true;
			}
			break;
		case 13:
			return PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("DailyTaskUnlock");
		case 14:
		case 15:
		case 16:
		case 17:
		case 18:
		case 19:
		case 21:
		case 22:
		case 23:
		case 24:
			if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("DailyTaskUnlock") && GetProgress(task) >= task.TaskRequest)
			{
				return true;
			}
			break;
		case 26:
			if (GetProgress(task) >= task.TaskRequest)
			{
				return true;
			}
			break;
		case 25:
			return PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("DailyTaskUnlock") && PlayerData.Instance.m_DailyRecord.WorldChat;
		default:
			return false;
		}
		return false;
	}

	/// <summary>
	/// For the listed progress kinds, progress is capped at TaskRequest and formatted with UI_Task2
	/// once it is reached, or with UI_Task3 before that. Example: progress 7 against a request of 5
	/// formats 5 and 5 with UI_Task2. Kinds 3 and 4 are checked by progress in EnableReceive but
	/// get no progress text here.
	/// </summary>
	private string ProgressStr(TaskData task)
	{
		switch (task.TaskKind)
		{
		case 2:
		case 8:
		case 9:
		case 14:
		case 15:
		case 16:
		case 17:
		case 18:
		case 19:
		case 21:
		case 22:
		case 23:
		case 24:
		case 26:
		case 27:
		case 28:
		{
			int progress = GetProgress(task);
			if (progress >= task.TaskRequest)
			{
				progress = task.TaskRequest;
				return CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task2").FormatEx(progress, task.TaskRequest);
			}
			return CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task3").FormatEx(progress, task.TaskRequest);
		}
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Maps each kind to the counter it measures; unlisted kinds give 0. Kind 27 reads 0 until the
	/// mine info requested in OnEnable has arrived.
	/// </summary>
	public static int GetProgress(TaskData task)
	{
		switch (task.TaskKind)
		{
		case 2:
			return PlayerData.Instance.Level;
		case 28:
			return PlayerData.Instance.Level;
		case 4:
			return GetMasterTypeNum();
		case 3:
			return GetTenletUp();
		case 8:
			return GetMasterStar(task.SpecialRequest);
		case 9:
			return GetRetinueStar(task.SpecialRequest);
		case 14:
			return GetDailyGachaCount();
		case 15:
			return GetDailyPassLevel(EctypeType.Pass);
		case 16:
			return GetDailyPassLevel(EctypeType.Hard);
		case 17:
			return GetDailyGoldCount();
		case 18:
			return GetDailyEquipCount(task.SpecialRequest);
		case 19:
			return GetDailyArenaCount(task.SpecialRequest);
		case 21:
			return GetDailyPassLevel(EctypeType.Activity);
		case 22:
			return CsharpSingleton<GuildData>.Instance.NestleTimes;
		case 23:
			return GetDailyPassLevel(EctypeType.Tower);
		case 24:
			return PlayerData.Instance.m_DailyRecord.PetSeekNum;
		case 26:
			return PlayerData.Instance.m_DailyRecord.COCMoveNum;
		case 27:
			if (CsharpSingleton<FarmData>.Instance.m_MineInfo == null)
			{
				return 0;
			}
			return (int)CsharpSingleton<FarmData>.Instance.m_MineInfo.exploitCount;
		}
		return 0;
	}

	/// <summary>
	/// Counts distinct master types and subtracts one. Example: masters of types 1, 1 and 4 give 2
	/// distinct types, so the result is 1. An empty list gives -1.
	/// </summary>
	public static int GetMasterTypeNum()
	{
		HashSet<int> hashSet = new HashSet<int>();
		foreach (KeyValuePair<int, CHero> master in PlayerData.Instance.MasterList)
		{
			hashSet.Add(master.Value.Type);
		}
		return hashSet.Count - 1;
	}

	/// <summary>
	/// Sums unlock_num over every common skill entry.
	/// </summary>
	public static int GetTenletUp()
	{
		int num = 0;
		foreach (KeyValuePair<int, clientmsg.CommonSkillInfo> item in PlayerData.Instance.CommSkillInfo)
		{
			num += (int)item.Value.unlock_num;
		}
		return num;
	}

	/// <summary>
	/// Counts masters whose job star is at least the given value; masters with no job data are
	/// skipped.
	/// </summary>
	public static int GetMasterStar(int star)
	{
		int num = 0;
		foreach (KeyValuePair<int, CHero> master in PlayerData.Instance.MasterList)
		{
			Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)master.Value.Profession);
			if (job != null && job.Star >= star)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Does the same as GetMasterStar, but over the retinue list.
	/// </summary>
	public static int GetRetinueStar(int star)
	{
		int num = 0;
		foreach (KeyValuePair<int, CHero> retinue in PlayerData.Instance.RetinueList)
		{
			Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)retinue.Value.Profession);
			if (job != null && job.Star >= star)
			{
				num++;
			}
		}
		return num;
	}

	public static int GetDailyGachaCount()
	{
		return PlayerData.Instance.m_DailyRecord.GachaNum;
	}

	/// <summary>
	/// Sums today's PassCount over level records whose ectype type matches one of the given types,
	/// and skips records with no ectype data. Example: stage A of type Pass with 3 passes and stage
	/// B of type Hard with 2 passes give 3 for Pass. A type passed twice counts twice.
	/// </summary>
	public static int GetDailyPassLevel(params EctypeType[] types)
	{
		int num = 0;
		int num2 = types.Length;
		foreach (KeyValuePair<int, CLevelRecord> item in PlayerData.Instance.m_DailyRecord.LevelData)
		{
			Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(item.Key);
			if (ectype == null)
			{
				continue;
			}
			for (int i = 0; i < num2; i++)
			{
				if (types[i] == ectype.ectypeType)
				{
					num += item.Value.PassCount;
				}
			}
		}
		return num;
	}

	public static int GetDailyGoldCount()
	{
		return (int)PlayerData.Instance.BuyMoneyTimes;
	}

	/// <summary>
	/// Type 1 reads StrengthNum and type 2 reads EnchantNum; any other value gives 0.
	/// </summary>
	public static int GetDailyEquipCount(int type)
	{
		if (type == 1)
		{
			return PlayerData.Instance.m_DailyRecord.StrengthNum;
		}
		if (type == 2)
		{
			return PlayerData.Instance.m_DailyRecord.EnchantNum;
		}
		return 0;
	}

	/// <summary>
	/// Type 1 reads PVPOneNum and type 2 reads PVPFiveNum; any other value gives 0.
	/// </summary>
	public static int GetDailyArenaCount(int type)
	{
		if (type == 1)
		{
			return PlayerData.Instance.m_DailyRecord.PVPOneNum;
		}
		if (type == 2)
		{
			return PlayerData.Instance.m_DailyRecord.PVPFiveNum;
		}
		return 0;
	}

	/// <summary>
	/// Sends the player to where a task's kind can be advanced. A failed unlock gate shows a tip
	/// and returns ShowTips' result while leaving the panel open. Otherwise the panel closes and
	/// true is returned, even for kinds with no case and for kind 27 when its farm data is not
	/// cached. Kinds 1, 5, 15 and 16 store the task in GlobalSet before loading WorldMap.
	/// </summary>
	private bool Navigation(TaskData task)
	{
		switch (task.TaskKind)
		{
		case 5:
		{
			Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(task.SpecialRequest);
			if (ectype == null)
			{
				return false;
			}
			if (PlayerData.Instance.Level < ectype.LevelLimit)
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task4"), true, TipsType.None);
			}
			CsharpSingleton<GlobalSet>.Instance.TaskData = task;
			SceneCommon.Instance.LoadScene("WorldMap");
			break;
		}
		case 1:
		{
			Ectype ectype2 = CsharpSingleton<DataLoad>.Instance.GetEctype(task.SpecialRequest);
			if (ectype2 == null)
			{
				return false;
			}
			if (PlayerData.Instance.Level < ectype2.LevelLimit)
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task4"), true, TipsType.None);
			}
			CsharpSingleton<GlobalSet>.Instance.TaskData = task;
			SceneCommon.Instance.LoadScene("WorldMap");
			break;
		}
		case 2:
			SceneCommon.Instance.LoadScene("WorldMap");
			break;
		case 28:
			SceneCommon.Instance.LoadScene("WorldMap");
			break;
		case 4:
			if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("SwitchjobLevel"))
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task5"), true, TipsType.None);
			}
			SceneCommon.Instance.OpenUI(UIFlag.UI_Profession, 1);
			break;
		case 3:
			if (!PlayerData.Instance.IsTalentSkillOpen())
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task6"), true, TipsType.None);
			}
			SceneCommon.Instance.OpenUI(UIFlag.UI_Profession, 2);
			break;
		case 8:
			SceneCommon.Instance.OpenUI(UIFlag.UI_Embattle, new EmbattleOpenData(true, -1, 0));
			break;
		case 9:
			SceneCommon.Instance.OpenUI(UIFlag.UI_Gacha, null);
			break;
		case 14:
			SceneCommon.Instance.OpenUI(UIFlag.UI_Gacha, null);
			break;
		case 15:
			CsharpSingleton<GlobalSet>.Instance.TaskData = task;
			SceneCommon.Instance.LoadScene("WorldMap");
			break;
		case 17:
			SceneCommon.Instance.OpenUI(UIFlag.UI_GoldTouch, null);
			break;
		case 16:
			if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("EliteUnlock"))
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task5"), true, TipsType.None);
			}
			CsharpSingleton<GlobalSet>.Instance.TaskData = task;
			SceneCommon.Instance.LoadScene("WorldMap");
			break;
		case 18:
			if (task.SpecialRequest == 1 && PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("StrengthUnlock"))
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task5"), true, TipsType.None);
			}
			if (task.SpecialRequest == 2 && PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("EnchantUnlock"))
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task5"), true, TipsType.None);
			}
			// SpecialRequest 3 is gated by ResolveLevel, but the panel opens the same way as for 1
			// and 2.
			if (task.SpecialRequest == 3 && PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ResolveLevel"))
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task5"), true, TipsType.None);
			}
			SceneCommon.Instance.OpenUI(UIFlag.UI_Embattle, new EmbattleOpenData(true, task.SpecialRequest, 0));
			break;
		case 19:
			if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ArenaUnlock"))
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task5"), true, TipsType.None);
			}
			SceneCommon.Instance.OpenUI(UIFlag.UI_Arena, null);
			break;
		case 22:
			if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("GuildUnlock"))
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task5"), true, TipsType.None);
			}
			SceneCommon.Instance.OpenUI(UIFlag.UI_Guild, null);
			break;
		case 21:
			if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ActivityLevel"))
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task5"), true, TipsType.None);
			}
			SceneCommon.Instance.OpenUI(UIFlag.UI_ActivityEctype, null);
			break;
		case 23:
			if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("TowerUnlock"))
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task5"), true, TipsType.None);
			}
			SceneCommon.Instance.OpenUI(UIFlag.UI_Tower, true);
			break;
		case 24:
			if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("SheepUnlock"))
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task5"), true, TipsType.None);
			}
			SceneCommon.Instance.LoadScene("UI_Pet");
			break;
		case 25:
			SceneCommon.Instance.OpenUI(UIFlag.UI_Chat, null);
			break;
		case 26:
			if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ClashUnlock"))
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task5"), true, TipsType.None);
			}
			SceneCommon.Instance.OpenUI(UIFlag.UI_COC, null);
			break;
		case 27:
			if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.GetProduceNum("MineStartLevel"))
			{
				return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Task5"), true, TipsType.None);
			}
			// The farm scene loads only when all three farm infos are cached; otherwise the panel
			// still closes without any scene load.
			if (CsharpSingleton<FarmData>.Instance.m_ComposeInfo != null && CsharpSingleton<FarmData>.Instance.m_MineInfo != null && CsharpSingleton<FarmData>.Instance.m_ProduceInfo != null)
			{
				CsharpSingleton<FarmData>.Instance.m_Navigation = true;
				SceneCommon.Instance.LoadScene("UI_Farm");
			}
			break;
		}
		CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
		return true;
	}

	/// <summary>
	/// Rebuilds the shown list; the main tab keeps its selection, while the daily tab resets it so
	/// Init picks the first group.
	/// </summary>
	private void OnMsgTask(clientmsg.msgTask msg)
	{
		if (bMainTask)
		{
			Init(PlayerData.Instance.m_MainTask);
		}
		else
		{
			m_SelectTaskKind = 0;
			Init(PlayerData.Instance.m_DailyTask);
		}
	}

	/// <summary>
	/// Rebuilds the shown list with the selection reset, then shows the rewards. Awards are split
	/// into hero items and other items, and awards with no item data are dropped. The other items
	/// show at once, and heroes follow after 0.2 s per other item. TeamLevel runs after 0.2 s per
	/// award. Example: two items and one hero show heroes at 0.4 s and the team level panel at 0.6
	/// s.
	/// </summary>
	private void OnTaskComplete(clientmsg.msgCompleteTaskRes msg)
	{
		TaskData task = CsharpSingleton<DataLoad>.Instance.GetTask((int)msg.task_id);
		if (task == null)
		{
			return;
		}
		if (bMainTask)
		{
			m_SelectTaskKind = 0;
			Init(PlayerData.Instance.m_MainTask);
		}
		else
		{
			m_SelectTaskKind = 0;
			Init(PlayerData.Instance.m_DailyTask);
		}
		List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
		List<KeyValuePair<int, int>> list2 = new List<KeyValuePair<int, int>>();
		for (int i = 0; i < task.AwardList.Count; i++)
		{
			ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(task.AwardList[i].Key);
			if (itemData == null)
			{
				continue;
			}
			KeyValuePair<int, int> item = new KeyValuePair<int, int>(task.AwardList[i].Key, task.AwardList[i].Value);
			if (itemData.Kind == ItemType.Hero)
			{
				list2.Add(item);
			}
			else
			{
				list.Add(item);
			}
		}
		SceneCommon.Instance.ShowReward(list, 0, 0, 0, 0, 0);
		m_ItemTween.ResetToBeginning();
		m_ItemTween.enabled = true;
		if (list2.Count > 0)
		{
			StartCoroutine(ShowHero((float)list.Count * 0.2f, list2));
		}
		// Invoke finds the method by its name string, so renaming TeamLevel would break this call
		// without any compile error.
		Invoke("TeamLevel", (float)task.AwardList.Count * 0.2f);
		// Tasks with Index 1 or 4 start guide 36000 after they are claimed.
		if (task.Index == 1 || task.Index == 4)
		{
			CsharpSingleton<GuideAgent>.Instance.StartGuide(36000, false);
		}
	}

	/// <summary>
	/// After the delay, each hero item is resolved through its ComposeTarget job and shown by
	/// profession; items or jobs with no data are skipped.
	/// </summary>
	private IEnumerator ShowHero(float time, List<KeyValuePair<int, int>> listHero)
	{
		yield return new WaitForSeconds(time);
		for (int i = 0; i < listHero.Count; i++)
		{
			ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(listHero[i].Key);
			if (item != null)
			{
				Job job = CsharpSingleton<DataLoad>.Instance.GetJob(item.ComposeTarget);
				if (job != null)
				{
					SceneCommon.Instance.ShowHero(job.Profession);
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the list the same way OnMsgTask does, so states and marks follow the new data.
	/// </summary>
	private void OnMsgSpotGoldRes(clientmsg.msgSpotGoldRes msg)
	{
		if (bMainTask)
		{
			Init(PlayerData.Instance.m_MainTask);
		}
		else
		{
			m_SelectTaskKind = 0;
			Init(PlayerData.Instance.m_DailyTask);
		}
	}

	/// <summary>
	/// Called only by name through Invoke in OnTaskComplete.
	/// </summary>
	private void TeamLevel()
	{
		SceneCommon.Instance.OpenTeamLevelUpPanel();
	}
}
