/*
 * Fills two frame grids each time it is enabled. Ids in PlayerData.FrameList go to the unlocked
 * grid, and ids in DataLoad's m_HeadFrame table that are missing from that list go to the locked
 * grid. Unlocked cells report clicks back to OnFrameSelect, which moves the highlight and sends
 * the id through NetMsg.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FrameSelect : MonoBehaviour
{
	[SerializeField]
	private FrameGrid UnlockGrid;

	[SerializeField]
	private FrameGrid LockGrid;

	private void OnEnable()
	{
		// Holds the table ids the player does not own; these become the locked grid's data.
		List<int> list = new List<int>();
		using (Dictionary<int, Frame>.Enumerator enumerator = CsharpSingleton<DataLoad>.Instance.m_HeadFrame.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, Frame> current = enumerator.Current;
				if (!PlayerData.Instance.FrameList.Contains(current.Key))
				{
					list.Add(current.Key);
				}
			}
		}
		this.UnlockGrid.MinClipSize(false);
		this.UnlockGrid.Init(PlayerData.Instance.FrameList, new UI_LoopGrid<HeadFrame, int>.DelegateHandler(this.OnUnlockItem));
		this.LockGrid.MinClipSize(false);
		this.LockGrid.Init(list, new UI_LoopGrid<HeadFrame, int>.DelegateHandler(this.OnLockItem));
	}

	private void OnDisable()
	{
	}

	/// <summary>
	/// Unlocked cells mark the frame currently worn, suppress long-press tips and route clicks
	/// here.
	/// </summary>
	private void OnUnlockItem(HeadFrame frame, int frameId)
	{
		frame.Init(frameId);
		frame.Select(frameId == PlayerData.Instance.HeadFrame);
		frame.ToolTipSwitch = false;
		frame.OnDelegateClick = new HeadFrame.DelegateClick(this.OnFrameSelect);
	}

	private void OnFrameSelect(int frameId)
	{
		if (PlayerData.Instance.HeadFrame == frameId)
		{
			return;
		}
		// Re-evaluates every cell the grid currently holds, so only the clicked id stays
		// highlighted.
		using (List<UI_LoopGrid<HeadFrame, int>.Entry<HeadFrame>>.Enumerator enumerator = this.UnlockGrid.itemList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				UI_LoopGrid<HeadFrame, int>.Entry<HeadFrame> current = enumerator.Current;
				current.Value.Select(current.Value.FrameID == frameId);
			}
		}
		NetMsg.Instance.SendSetHeadFrame(frameId);
	}

	private void OnLockItem(HeadFrame frame, int frameId)
	{
		frame.Init(frameId);
		frame.Select(false);
		frame.ToolTipSwitch = true;
	}

	public void OnClose()
	{
		this.SetActiveEx(false);
	}
}
