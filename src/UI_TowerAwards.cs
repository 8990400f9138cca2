/*
 * Fills the tower reward popup. The gold amount is written at once, and a coroutine clears the
 * grid and adds one icon per dropped item. Each new icon waits 0.1 seconds and plays a sound.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_TowerAwards : MonoBehaviour
{
	[SerializeField]
	private ItemIcon _itemIcon;

	[SerializeField]
	private UIScrollBar _scrowBar;

	[SerializeField]
	private UIGrid _Grid;

	[SerializeField]
	private UILabel _moneyAwards;

	private List<ItemIcon> _listIcons = new List<ItemIcon>();

	public void Init(clientmsg.msgGetTowerRewardRes msg)
	{
		StartCoroutine(TweenIconsList(msg));
		_moneyAwards.SetTextEx(msg.add_gold_num.ToString());
	}

	private IEnumerator TweenIconsList(clientmsg.msgGetTowerRewardRes msg)
	{
		float clambtime = 0.1f;
		_scrowBar.value = 0f;
		foreach (Transform child in _Grid.GetChildList())
		{
			_Grid.RemoveChild(child);
			child.transform.parent = null;
			UnityEngine.Object.Destroy(child.gameObject);
		}
		_listIcons.Clear();
		// With no drop list the grid stays empty; the gold text is still set by Init.
		if (msg.tower_reward.drop == null)
		{
			yield break;
		}
		// Each drop becomes a new CItem with its id and count before its icon is added.
		IList<clientmsg.DropItemInfo> itemLists = msg.tower_reward.drop;
		for (int i = 0; i < itemLists.Count; i++)
		{
			ItemIcon icon = UnityEngine.Object.Instantiate(_itemIcon) as ItemIcon;
			icon.transform.parent = _Grid.transform;
			icon.transform.localScale = Vector3.one;
			icon.transform.localPosition = Vector3.zero;
			CItem item = new CItem();
			item.ItemID = (ObscuredInt)itemLists[i].id;
			item.ItemNum = (ObscuredInt)itemLists[i].num;
			icon.Init(item, false, false);
			_listIcons.Add(icon);
			_Grid.Reposition();
			// From the 16th item on, each icon also nudges the scroll bar forward by up to half
			// its size, since earlier items still fit without scrolling.
			if (i >= 15)
			{
				float halfSize = Mathf.Clamp01(_scrowBar.barSize) * 0.5f;
				float curTime = 0f;
				while (curTime < clambtime)
				{
					curTime += Time.deltaTime;
					_scrowBar.value = Mathf.Lerp(_scrowBar.value, _scrowBar.value + halfSize, curTime / clambtime);
					yield return null;
				}
			}
			else
			{
				yield return new WaitForSeconds(clambtime);
			}
			NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("daojuchuxian"));
		}
	}

	/// <summary>
	/// Only hides the panel; the icons stay until the next Init clears them.
	/// </summary>
	public void OnBtnReturn()
	{
		this.SetActiveEx(false);
	}
}
