/*
 * Plays a sweep result as a coroutine. It adds one reward row per sweep, with a pause or a scroll
 * plus a sound after each row. Then the gold and team experience totals count up, the party icons
 * show their gains, and the close button and team level-up panel appear. The close button stays
 * hidden for the whole reveal. OnBtnReturn hides the panel and goes back to the level view.
 */
using UnityEngine;
using System.Collections;
using clientmsg;
using System.Collections.Generic;

public class UI_SwipeRewards : MonoBehaviour
{
	[SerializeField]private UIGrid _Grid;
	[SerializeField]private UI_LevelLookUp _LevelLookUp;
	[SerializeField]private UI_SwipeRewardIcon _SwipeRewardIcon;
	[SerializeField]private UIScrollBar _scrowBar;
	[SerializeField]private UILabel _LabelArrayEXP;
	[SerializeField]private UILabel _LabelMoney;
	[SerializeField]private GameObject _CloseBtnGo;
	[SerializeField]private GameObject _ShopBtnGo;

	private int _SwipeTimes = 0;

	[SerializeField]public List<UI_BatterWinIcon> _listBatterIcons = new List<UI_BatterWinIcon>();
	private List<UI_SwipeRewardIcon> _listIcons = new List<UI_SwipeRewardIcon>();

	public void Init(msgFighterSweepRes msg)
	{
		StartCoroutine(InitRes(msg));
	}
	

	private IEnumerator InitRes(msgFighterSweepRes msg)
	{
		if(msg == null || null == _scrowBar || null == _Grid)
		yield break;
	
		_CloseBtnGo.SetActiveEx(false);
		// Waits one frame after hiding the close button before clearing and filling the grid.
		yield return null;

		float timer = 0.4f;
		_scrowBar.value = 0;
		IList<DropItemInfoByCount> dropItems = msg.bycount_drop;

		List<Transform> transList = _Grid.GetChildList();
		foreach (Transform trans in transList)
		{
			_Grid.RemoveChild(trans);
			trans.transform.parent = null;
			GameObject.Destroy(trans.gameObject);
		}

		_listIcons.Clear();
		_LabelMoney.SetTextEx("0");
		_LabelArrayEXP.SetTextEx("0");

		for (int i = 0; i < dropItems.Count; i++ )
		{
			UI_SwipeRewardIcon icon = GameObject.Instantiate(_SwipeRewardIcon) as UI_SwipeRewardIcon;
			icon.transform.parent = _Grid.transform;
			icon.transform.localScale = Vector3.one;
			icon.Init(dropItems[i],(int)msg.ectype_id,i+1);
			icon.SetActiveEx(true);

			_listIcons.Add(icon);

			_Grid.Reposition();

			// Rows 1 and 2 wait 0.4 s; from row 3 on, the bar scrolls for 0.4 s instead. Because
			// the start value is reread every frame, each frame adds halfSize times the elapsed
			// fraction of the 0.4 s.
			if(i >= 2)
			{
				float halfSize = Mathf.Clamp01(_scrowBar.barSize) * 0.5f;
				float curTime = 0;
				while(curTime < timer)
				{
                    curTime += Time.deltaTime;
					_scrowBar.value = Mathf.Lerp(_scrowBar.value , _scrowBar.value + halfSize, curTime/timer);

					yield return null;
				}
			}
			else
				yield return new WaitForSeconds(timer);

			NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("daojuchuxian"));
		}
		
		// Must be set before InitWinIcon, which passes it to every party icon.
		_SwipeTimes = dropItems.Count;
		CalculateAwards(msg);
		
		InitWinIcon(PlayerData.Instance.EctypeRetinue());

		_CloseBtnGo.SetActiveEx(true);

		SceneCommon.Instance.OpenTeamLevelUpPanel();
	}

	/// <summary>
	/// Every sweep adds the same level's AwardGold and TeamExpAward: 3 sweeps of a level paying 100
	/// gold give 300.
	/// </summary>
	private void CalculateAwards(msgFighterSweepRes msg)
	{
		if (msg == null)
			return;

		IList<DropItemInfoByCount> dropItems = msg.bycount_drop;
		if (null == dropItems)
			return;

		int money = 0;
		int arrayExp = 0;
		for (int i = 0; i < dropItems.Count; i++ )
		{
			Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype((int)msg.ectype_id);
			if (null == ectype)
				continue;

			money += ectype.AwardGold;
			arrayExp += ectype.TeamExpAward;
		}

		StartCoroutine(TweeenNum(_LabelMoney, 0, money));
		StartCoroutine(TweeenNum(_LabelArrayEXP, 0 , arrayExp));
	}

	/// <summary>
	/// Scrolls from the bar's value at the start by half the bar size over time seconds.
	/// </summary>
	private IEnumerator TweenIconsList(UIScrollBar scrowBar,float time)
	{
		if (null == scrowBar)
			yield break;

		float halfSize = Mathf.Clamp01(_scrowBar.barSize) * 0.5f;
		float curTime = 0;
		float curvalue = _scrowBar.value;
		while (curTime < time)
		{
			curTime += Time.deltaTime;
			_scrowBar.value = Mathf.Lerp(curvalue , curvalue + halfSize, curTime/time);
			yield return null;
		}
	}

	/// <summary>
	/// Slot 0 is the player's master and slots 1 onward take the retinue ids in order; with fewer
	/// than five slots the call does nothing. Three ids fill slots 1 to 3 and leave slot 4 hidden.
	/// </summary>
	public void InitPreWinIcon(List<int> listCurBatters)
	{
		if (null == listCurBatters || _listBatterIcons.Count < 5 || null == listCurBatters)
			return;
		
		for (int i = 0; i < _listBatterIcons.Count; i++)
		{
			_listBatterIcons[i].SetActiveEx(false);
		}
		

		if(null != _listBatterIcons[0])
		{
			_listBatterIcons[0].PreInitMaster();
			_listBatterIcons[0].SetActiveEx(true);
		}

		
		for (int i = 0; i < listCurBatters.Count; i++)
		{
			if (i+1 < _listBatterIcons.Count&& null != _listBatterIcons[i+1])
			{
				_listBatterIcons[i+1].PreInitRetinue(listCurBatters[i]);
				_listBatterIcons[i+1].SetActiveEx(true);
			}
		}

	}

	/// <summary>
	/// Uses the same slot layout as InitPreWinIcon, passing the sweep count to slot 0 and to one
	/// slot per retinue id; slots are not re-shown here.
	/// </summary>
	private void InitWinIcon(List<int> listCurBatters)
	{
		if (null == listCurBatters || _listBatterIcons.Count < 5 || null == listCurBatters)
			return;
		
		if(null != _listBatterIcons[0])
		{
			_listBatterIcons[0].InitMaster(_SwipeTimes);
		}
		
		for (int i = 0; i < listCurBatters.Count; i++)
		{
			if (i+1 < _listBatterIcons.Count&& null != _listBatterIcons[i+1])
			{
				_listBatterIcons[i+1].Init(_SwipeTimes);
			}
		}
	}
	private IEnumerator TweeenNum(UILabel _label,int from, int to)
	{
		if (null == _label)
			yield break;

		// Each step is a hundredth of the distance, clamped to 1 to 1000, and waits one frame.
		// Counting 0 to 350 steps by 3, and the last step is clamped to 350.
		int interval = Mathf.Clamp(Mathf.Abs(to - from) /100,1, 1000);
		while(from < to)
		{
			from += interval;
			if(from > to)
			{
				from = to;
			}
			_label.SetTextEx("+" + from.ToString());
			yield return 5;
		}
	}
	public void OnBtnReturn()
	{
		// Closing also ends the WorldMap guide step named SwipClose.
		CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap" , "SwipClose");

		_ShopBtnGo.SetActiveEx(false);
		this.SetActiveEx(false);
		_LevelLookUp.SetActiveEx(true);
	}
	public void OnBtnShop()
	{

		SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Shop, clientmsg.enumShopType.enumShopType_Secret);
	}
	public void ShowShopBtn()
	{
		_ShopBtnGo.SetActiveEx(true);
	}

}
