/*
 * Runs the tower-climbing screen. On show it loads static tower data, fills the output item icons,
 * writes the counters and lays out the visible floor slots from the current floor upward. It then
 * spawns the player's model next to the slots. A coroutine walks the avatar between left and right
 * anchor transforms, and finishing the forward leg opens the dungeon screen for the next floor.
 * While that screen is open this form hides itself; when it closes, the form shows again and
 * rebuilds. Reset, sweep, rank and reward requests go out through NetMsg. Replies come back
 * through TowerData delegates and MessageDispatcher events, which are bound in OnEnable and
 * unbound in OnDisable. `_RunState` blocks most buttons while the avatar moves.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_Tower : UIForm
{
	[SerializeField]
	private Camera _MosterCamera;

	[SerializeField]
	private UIScrollBar _scrowBar;

	[SerializeField]
	public List<UI_TowerFloor> _listTowerFloors = new List<UI_TowerFloor>();

	[SerializeField]
	private UI_TowerRank _TowerRank;

	[SerializeField]
	private UI_TowerAwards _TowerAwards;

	[SerializeField]
	private Transform _MosterRoot;

	[SerializeField]
	private Transform _PosLStart;

	[SerializeField]
	private Transform _PosLEnd;

	[SerializeField]
	private Transform _PosRStart;

	[SerializeField]
	private Transform _PosREnd;

	[SerializeField]
	private UI_RuleTip _TowerRuleTip;

	[SerializeField]
	private UIButton _ButtonReset;

	[SerializeField]
	private UIButton _ButtonSwipe;

	[SerializeField]
	private UILabel _LabelLeftTimes;

	[SerializeField]
	private UILabel _LabelLeftChangeNums;

	[SerializeField]
	private Transform _playerRoot;

	[SerializeField]
	private GameObject _TowerMosterAttachment;

	[SerializeField]
	private GameObject _TowerPlayerAttachment;

	[SerializeField]
	private GameObject _TowerRankAttachment;

	[SerializeField]
	private UILabel _LabelMaxFloor;

	[SerializeField]
	private List<ItemIcon> _ItemsTowerOutput = new List<ItemIcon>();

	[SerializeField]
	private UIScrollView _ScrowView;

	[SerializeField]
	private UI_TowerFirstThough _FirstThroughAward;

	private GameObject _Player;

	/// <summary>
	/// Holds either the leg the avatar will walk next or `Runing` while MovePlayer is active.
	/// MovePlayer saves the leg state and restores it afterwards.
	/// </summary>
	private RunState _RunState = RunState.None;

	/// <summary>
	/// Keeps the flag from the last explicit Init, so a plain data update can rebuild the layout
	/// the same way.
	/// </summary>
	private bool _IsStart10;

	private BtnState _BtnState = BtnState.None;

	/// <summary>
	/// True while ClambTower is scrolling the view; sweep is refused during that time.
	/// </summary>
	private bool IsClaming;

	/// <summary>
	/// The attachments are toggled in OnEnable and OnDisable but are destroyed only here, together
	/// with the UIManager handlers added in Start.
	/// </summary>
	private void OnDestroy()
	{
		CsharpSingleton<GuideAgent>.Instance.ExitModule("Tower");
		if (null != _TowerMosterAttachment)
		{
			UnityEngine.Object.Destroy(_TowerMosterAttachment);
		}
		if (null != _TowerPlayerAttachment)
		{
			UnityEngine.Object.Destroy(_TowerPlayerAttachment);
		}
		if (null != _TowerRankAttachment)
		{
			UnityEngine.Object.Destroy(_TowerRankAttachment);
		}
		CsharpSingleton<UIManager>.Instance.OnOpenUI -= OnOpenUI;
		CsharpSingleton<UIManager>.Instance.OnCloseUI -= OnCloseUI;
	}

	/// <summary>
	/// The open/close UI handlers are bound here and not in OnEnable. OnOpenUI deactivates this
	/// form, so a binding made in OnEnable would be removed and the close event that reactivates
	/// the form would be missed.
	/// </summary>
	private void Start()
	{
		CsharpSingleton<UIManager>.Instance.OnOpenUI += OnOpenUI;
		CsharpSingleton<UIManager>.Instance.OnCloseUI += OnCloseUI;
	}

	private void OnEnable()
	{
		CsharpSingleton<GuideAgent>.Instance.EnterModule("Tower");
		string extraData = PlayerData.Instance.GetExtraData(1);
		// Records the guide step and starts the guide only when the player's extra data lacks this
		// marker.
		if (!extraData.Contains("{53000}"))
		{
			CsharpSingleton<GuideAgent>.Instance.RecordGuide(53000);
			CsharpSingleton<GuideAgent>.Instance.StartGuide(53002, false);
		}
		_TowerMosterAttachment.SetActiveEx(true);
		_TowerPlayerAttachment.SetActiveEx(true);
		_TowerRankAttachment.SetActiveEx(true);
		CsharpSingleton<TowerData>.Instance.DlegateTowerReset += OnMsgReset;
		MessageDispatcher.msgTowerRankRes += OnMsgTowerRankRes;
		CsharpSingleton<TowerData>.Instance.DelagateTowerDateupdata += OnMsgTowerDataUpdate;
		MessageDispatcher.msgGetTowerRewardRes += OnMsgGetTowerRewardRes;
		CsharpSingleton<TowerData>.Instance.DlegateTowerSweep += OnMsgTowerSwip;
	}

	private void OnDisable()
	{
		_TowerMosterAttachment.SetActiveEx(false);
		_TowerPlayerAttachment.SetActiveEx(false);
		_TowerRankAttachment.SetActiveEx(false);
		CsharpSingleton<TowerData>.Instance.DlegateTowerReset -= OnMsgReset;
		CsharpSingleton<TowerData>.Instance.DelagateTowerDateupdata -= OnMsgTowerDataUpdate;
		MessageDispatcher.msgTowerRankRes -= OnMsgTowerRankRes;
		MessageDispatcher.msgGetTowerRewardRes -= OnMsgGetTowerRewardRes;
		CsharpSingleton<TowerData>.Instance.DlegateTowerSweep -= OnMsgTowerSwip;
		StopAllCoroutines();
	}

	public override void OnShowForm(object exData)
	{
		// `exData` must be a boxed bool. Null or any other type makes this unboxing cast throw
		// before anything is set up.
		bool isStart = (bool)exData;
		CsharpSingleton<TowerData>.Instance.Configure_TowerStaticData();
		InitTowerOutput();
		Init(isStart);
		base.OnShowForm(exData);
	}

	/// <summary>
	/// Writes the counters, resets slot 0, picks the buttons and then lays out the floors. That
	/// last step also respawns the avatar.
	/// </summary>
	private void Init(bool IsStart10)
	{
		_IsStart10 = IsStart10;
		int towerResetNumbers = (int)CsharpSingleton<TowerData>.Instance.TowerResetNumbers;
		int leftFightTimes = CsharpSingleton<TowerData>.Instance.LeftFightTimes;
		int towerHistoryMaxFloor = CsharpSingleton<TowerData>.Instance.TowerHistoryMaxFloor;
		if (towerResetNumbers > 0)
		{
			_LabelLeftTimes.SetTextEx("[00ff00]" + towerResetNumbers + "[-]");
		}
		else
		{
			_LabelLeftTimes.SetTextEx("[00ff00]" + towerResetNumbers + "[-]");
		}
		if (leftFightTimes > 0)
		{
			_LabelLeftChangeNums.SetTextEx("[00ff00]" + leftFightTimes + "[-]");
		}
		else
		{
			_LabelLeftChangeNums.SetTextEx("[00ff00]" + leftFightTimes + "[-]");
		}
		// The record label gets a different color tag once the best floor equals the tower height.
		if (towerHistoryMaxFloor == CsharpSingleton<TowerData>.Instance.TowerHeight)
		{
			_LabelMaxFloor.SetTextEx("[FFD800]" + towerHistoryMaxFloor + "[-]");
		}
		else
		{
			_LabelMaxFloor.SetTextEx("[00ff00]" + towerHistoryMaxFloor + "[-]");
		}
		ClearFloors();
		InitBtnState();
		InitFloors(IsStart10);
	}

	/// <summary>
	/// Slot 0 is filled by ClearFloors; slots 1 to Count-1 get floor numbers here. Nothing is laid
	/// out if the current floor is past the tower height.
	/// </summary>
	private void InitFloors(bool IsStart10)
	{
		int towerHeight = CsharpSingleton<TowerData>.Instance.TowerHeight;
		int num = (int)CsharpSingleton<TowerData>.Instance.TowerCurFloor;
		if (num > towerHeight)
		{
			return;
		}
		// At the top, the slots count down from the last one. For example, with 5 slots and height
		// 50, slot 4 shows 50 and slot 1 shows 47, and the player is marked on the last slot.
		if (towerHeight == num)
		{
			if (null != _scrowBar)
			{
				_scrowBar.value = 0f;
			}
			for (int i = 1; i < _listTowerFloors.Count; i++)
			{
				int num2 = _listTowerFloors.Count - i;
				_listTowerFloors[num2].Init(num2, _MosterCamera, _MosterRoot, towerHeight - i + 1);
				_listTowerFloors[num2].OnTowerClik = OnFloorClick;
				_listTowerFloors[num2].OnTowerBoxClick = OnFirstThrough;
				_listTowerFloors[num2].SetPlayer(false);
			}
			LoadAvatar(true);
			_listTowerFloors[_listTowerFloors.Count - 1].SetPlayer(true);
			// Overrides whatever position SetFloor gave the avatar during LoadAvatar, placing it
			// at the left start.
			SetPlayer(_PosLStart, _PosLStart, false);
		}
		else
		{
			// Floors run upward from the current floor, or from the one above it when starting
			// fresh. For example, with current floor 48, height 50 and 5 slots without a fresh
			// start, slots 1 to 4 get 48 to 51. Slot 1's monster is closed and slot 4 is emptied.
			int num3 = (!IsStart10) ? num : (num + 1);
			for (int j = 1; j < _listTowerFloors.Count; j++)
			{
				_listTowerFloors[j].SetPlayer(false);
				_listTowerFloors[j].Init(j, _MosterCamera, _MosterRoot, num3++);
				_listTowerFloors[j].OnTowerClik = OnFloorClick;
				_listTowerFloors[j].OnTowerBoxClick = OnFirstThrough;
				// `num3` has already been incremented, so `num3 - 1` is the floor just given to
				// slot j. This matches only the slot holding the current floor.
				if (!IsStart10 && num == num3 - 1)
				{
					_listTowerFloors[j].CloseMoster();
				}
				if (num3 - 1 > towerHeight)
				{
					_listTowerFloors[j].Empty();
				}
			}
			LoadAvatar(IsStart10);
			if (null != _listTowerFloors[1])
			{
				_listTowerFloors[1].SetPlayer(true);
			}
		}
	}

	/// <summary>
	/// Chooses the button by comparing the current floor with the best floor. With no best floor it
	/// is None; a player-floor flag or an equal floor gives Reset; a lower floor gives Swipe. A
	/// current floor above the best leaves the state unchanged.
	/// </summary>
	private void InitBtnState()
	{
		if (CsharpSingleton<TowerData>.Instance.TowerHistoryMaxFloor < 1)
		{
			SetBtnState(BtnState.None);
		}
		else if (CsharpSingleton<TowerData>.Instance.IsToPlayerFloor)
		{
			SetBtnState(BtnState.ReSet);
		}
		else if ((int)CsharpSingleton<TowerData>.Instance.TowerCurFloor < CsharpSingleton<TowerData>.Instance.TowerHistoryMaxFloor)
		{
			SetBtnState(BtnState.Swipe);
		}
		else if ((int)CsharpSingleton<TowerData>.Instance.TowerCurFloor == CsharpSingleton<TowerData>.Instance.TowerHistoryMaxFloor)
		{
			SetBtnState(BtnState.ReSet);
		}
	}

	private void InitTowerOutput()
	{
		// Icons beyond the list count or missing entries are skipped, so the two lengths may
		// differ.
		for (int i = 0; i < TowerData.TowerOutput.Length; i++)
		{
			if (i < _ItemsTowerOutput.Count && null != _ItemsTowerOutput[i])
			{
				_ItemsTowerOutput[i].Init(TowerData.TowerOutput[i], 0, 0);
			}
		}
	}

	private void SetBtnState(BtnState _state)
	{
		switch (_state)
		{
		// None hides only the swipe button; the reset button keeps its previous visibility.
		case BtnState.None:
			_ButtonSwipe.SetActiveEx(false);
			break;
		case BtnState.ReSet:
			_ButtonReset.SetActiveEx(true);
			_ButtonSwipe.SetActiveEx(false);
			break;
		case BtnState.Swipe:
			_ButtonReset.SetActiveEx(false);
			_ButtonSwipe.SetActiveEx(true);
			break;
		}
		_BtnState = _state;
	}

	/// <summary>
	/// Slot 0 is given floor 0 with no player or monster, and is shown again after CloseFloor hid
	/// it.
	/// </summary>
	private void ClearFloors()
	{
		if (null != _listTowerFloors[0])
		{
			_listTowerFloors[0].SetPlayer(false);
			_listTowerFloors[0].Init(0, _MosterCamera, _MosterRoot, 0);
			_listTowerFloors[0].SetActiveEx(true);
			_ScrowView.UpdateScrollbars();
			_listTowerFloors[0].CloseMoster();
		}
	}

	/// <summary>
	/// With `true`, the avatar is placed by the parity of the current floor: odd floors stand at
	/// the left start and even floors at the right end, ready for a click. With `false`, it first
	/// walks the return leg of the previous floor's side, then ClambTower scrolls up.
	/// </summary>
	private void SetFloor(bool IsClambFloorSuc)
	{
		if (IsClambFloorSuc)
		{
			if ((int)CsharpSingleton<TowerData>.Instance.TowerCurFloor % 2 == 1)
			{
				_RunState = RunState.LeftStart;
				SetPlayer(_PosLStart, _PosLEnd, true);
			}
			else
			{
				_RunState = RunState.RightStart;
				SetPlayer(_PosREnd, _PosRStart, false);
			}
		}
		else
		{
			// For example, current floor 3 gives (3-1)%2 = 0, so the avatar walks the LeftEnd leg.
			// Current floor 4 gives 1, so it walks RightEnd.
			if (((int)CsharpSingleton<TowerData>.Instance.TowerCurFloor - 1) % 2 == 1)
			{
				EnterRun(RunState.RightEnd);
			}
			else
			{
				EnterRun(RunState.LeftEnd);
			}
			StartCoroutine(ClambTower(0.5f));
		}
	}

	/// <summary>
	/// A false `IsLeft` mirrors the model on x instead of rotating it.
	/// </summary>
	private void SetPlayer(Transform startPos, Transform LookPos, bool IsLeft)
	{
		if (null != _Player)
		{
			_Player.transform.position = startPos.position;
			_Player.transform.LookAt(LookPos.position);
			if (IsLeft)
			{
				_Player.transform.localScale = Vector3.one;
			}
			else
			{
				_Player.transform.localScale = new Vector3(-1f, 1f, 1f);
			}
		}
	}

	/// <summary>
	/// Each case places the avatar at the leg's start and walks it to the other anchor for 1.5
	/// seconds. MovePlayer then hands the leg to ExiteRun.
	/// </summary>
	private void EnterRun(RunState state)
	{
		_RunState = state;
		switch (state)
		{
		case RunState.LeftStart:
			SetPlayer(_PosLStart, _PosLEnd, true);
			StartCoroutine(MovePlayer(1.5f, _PosLStart, _PosLEnd));
			break;
		case RunState.RightStart:
			SetPlayer(_PosREnd, _PosRStart, false);
			StartCoroutine(MovePlayer(1.5f, _PosREnd, _PosRStart));
			break;
		case RunState.LeftEnd:
			SetPlayer(_PosLEnd, _PosLStart, false);
			StartCoroutine(MovePlayer(1.5f, _PosLEnd, _PosLStart));
			break;
		case RunState.RightEnd:
			SetPlayer(_PosRStart, _PosREnd, true);
			StartCoroutine(MovePlayer(1.5f, _PosRStart, _PosREnd));
			break;
		}
	}

	/// <summary>
	/// Finishing a forward leg opens the next floor's dungeon and clears the state. Finishing a
	/// return leg leaves the avatar waiting at that side's start for the next click.
	/// </summary>
	private void ExiteRun(RunState state)
	{
		switch (state)
		{
		case RunState.LeftStart:
			OpenLookUp();
			_RunState = RunState.None;
			break;
		case RunState.RightStart:
			OpenLookUp();
			_RunState = RunState.None;
			break;
		case RunState.LeftEnd:
			_RunState = RunState.LeftStart;
			SetPlayer(_PosLStart, _PosLEnd, true);
			break;
		case RunState.RightEnd:
			_RunState = RunState.RightStart;
			SetPlayer(_PosREnd, _PosRStart, false);
			break;
		}
	}

	/// <summary>
	/// Also indexes `floor + 1` and `floor + 2`. It hides the scrolled-past slot and moves the
	/// player marker up one slot.
	/// </summary>
	private void CloseFloor(int floor)
	{
		if (_listTowerFloors.Count > floor && null != _listTowerFloors[floor])
		{
			_listTowerFloors[floor].SetActiveEx(false);
			_listTowerFloors[floor + 1].SetPlayer(false);
			_listTowerFloors[floor + 1].CloseMoster();
			_listTowerFloors[floor + 2].SetPlayer(true);
		}
	}

	private void OpenLookUp()
	{
		// Looks up the dungeon for the floor above the current one; nothing opens if that floor
		// has no entry.
		int? towerEctypeIdFromFloor = CsharpSingleton<TowerData>.Instance.GetTowerEctypeIdFromFloor((int)CsharpSingleton<TowerData>.Instance.TowerCurFloor + 1);
		if (!towerEctypeIdFromFloor.HasValue)
		{
			return;
		}
		SceneCommon.Instance.OpenUI(UIFlag.UI_Ectype, new EctypeParam(towerEctypeIdFromFloor.Value, 0, EctypeParam.enumComeFrom.Tower));
	}

	public void OnFloorClick(UI_TowerFloor floor)
	{
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Tower", "Floor1");
		// A click counts only when the tower check passes, the clicked slot is the next floor and
		// no walk is in progress. It then walks whatever leg `_RunState` names.
		if (CsharpSingleton<TowerData>.Instance.VeryfyTowerMax())
		{
			if (floor.Floor == (int)CsharpSingleton<TowerData>.Instance.TowerCurFloor + 1)
			{
				if (_RunState == RunState.Runing)
				{
					return;
				}
				EnterRun(_RunState);
			}
		}
	}

	/// <summary>
	/// Only x is interpolated; y and z keep the avatar's current values. The trailing 0.5-second
	/// pause keeps `_RunState` at `Runing`, so buttons stay blocked until ExiteRun runs.
	/// </summary>
	private IEnumerator MovePlayer(float time, Transform from, Transform to)
	{
		RunState stateTemp = _RunState;
		_RunState = RunState.Runing;
		// Without an avatar the saved state is restored at once and ExiteRun is never called.
		if (null == _Player)
		{
			_RunState = stateTemp;
			yield break;
		}
		PSRoleAnim roleAnim = _Player.GetComponent<PSRoleAnim>();
		roleAnim.Play("Run");
		_Player.transform.LookAt(to);
		float CurTime = 0f;
		while (CurTime < time)
		{
			CurTime += Time.deltaTime;
			_Player.transform.position = new Vector3(Mathf.Lerp(from.position.x, to.position.x, CurTime / time), _Player.transform.position.y, _Player.transform.position.z);
			yield return null;
		}
		roleAnim.Play("Idle");
		yield return new WaitForSeconds(0.5f);
		_RunState = stateTemp;
		ExiteRun(_RunState);
	}

	/// <summary>
	/// Waits 2 seconds, then scrolls from 1 down by half the bar size over `time`. For example, a
	/// bar size of 0.4 ends at 0.8. It then hides slot 0.
	/// </summary>
	private IEnumerator ClambTower(float time)
	{
		IsClaming = true;
		// Without a scroll bar the method exits with `IsClaming` still true and slot 0 still
		// shown.
		if (null == _scrowBar)
		{
			yield break;
		}
		yield return new WaitForSeconds(2f);
		float halfSize = Mathf.Clamp01(_scrowBar.barSize) * 0.5f;
		float curTime = 0f;
		while (curTime < time)
		{
			curTime += Time.deltaTime;
			_scrowBar.value = Mathf.Lerp(1f, 1f - halfSize, curTime / time);
			yield return null;
		}
		CloseFloor(0);
		IsClaming = false;
	}

	/// <summary>
	/// Replaces any previous avatar, parents it under `_playerRoot`, turns it -90 degrees on y and
	/// adds optional wing and amulet effects. Every early return below also skips the final
	/// SetFloor, so `_RunState` keeps its old value.
	/// </summary>
	private void LoadAvatar(bool exData)
	{
		if (null != _Player)
		{
			// Unparenting before Destroy removes the old model from `_playerRoot` immediately,
			// because Destroy takes effect later in the frame.
			_Player.transform.parent = null;
			UnityEngine.Object.Destroy(_Player);
		}
		CHero masterEctype = PlayerData.Instance.GetMasterEctype();
		if (masterEctype == null)
		{
			return;
		}
		GameObject gameObject = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(masterEctype.Model);
		if (null == gameObject)
		{
			return;
		}
		gameObject.SetActiveEx(true);
		gameObject.transform.parent = _playerRoot.transform;
		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0f, -90f, 0f));
		gameObject.transform.localPosition = Vector3.zero;
		_Player = gameObject;
		EquipData equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(PlayerData.Instance.WingID);
		// The wing model is attached only when the equip lookup succeeds and the player shows
		// wings.
		if (equipData != null && PlayerData.Instance.ShowWing)
		{
			Transform bestAllChild = gameObject.transform.GetBestAllChild("Bip01 Spine1");
			if (null == bestAllChild)
			{
				return;
			}
			GameObject gameObject2 = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(equipData.Model);
			if (null == gameObject2)
			{
				return;
			}
			gameObject2.transform.InitParentAndTransform(bestAllChild);
		}
		if (masterEctype.m_lstAmuletInfo.Count != 0)
		{
			Transform bestAllChild2 = gameObject.transform.GetBestAllChild("Bip01 Spine1");
			if (null == bestAllChild2)
			{
				return;
			}
			GameObject gameObject3 = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
			if (null == gameObject3)
			{
				return;
			}
			gameObject3.name = "AmuletEffect";
			gameObject3.transform.InitParentAndTransform(bestAllChild2);
			gameObject3.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
			gameObject3.SetActiveEx(true);
		}
		SetFloor(exData);
	}

	/// <summary>
	/// Opens the pay screen only when the dialog answer is yes.
	/// </summary>
	private void OnGOVip(bool y, object param)
	{
		if (y)
		{
			SceneCommon.Instance.OpenUI(UIFlag.UI_Pay, null);
		}
	}

	/// <summary>
	/// Dialog callback from OnBtnReset. The server's reset reply later arrives as OnMsgReset.
	/// </summary>
	private void OnReset(bool value, object param)
	{
		if (value)
		{
			NetMsg.Instance.SendTowerRefresh();
		}
	}

	public void OnBtnReset()
	{
		if (_RunState == RunState.Runing)
		{
			return;
		}
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Tower", "Reset");
		// In the Swipe state this button does nothing. In Reset it shows a tip when no resets are
		// left, and otherwise asks for confirmation.
		if (_BtnState == BtnState.ReSet)
		{
			if ((int)CsharpSingleton<TowerData>.Instance.TowerResetNumbers < 1)
			{
				SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Tower1"), true);
			}
			else
			{
				SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Tower2"), OnReset, null);
			}
		}
		else if (_BtnState == BtnState.None)
		{
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Tower3"), true);
		}
	}

	public void OnBtnSwip()
	{
		if (_RunState != RunState.Runing && !IsClaming && _BtnState == BtnState.Swipe)
		{
			// The sweep and reward requests are sent together. Their replies rebuild the floors
			// and open the awards panel separately.
			NetMsg.Instance.SendTowerSweepFight();
			NetMsg.Instance.GetTowerReward();
		}
	}

	public void OnBtnRank()
	{
		if (_RunState != RunState.Runing)
		{
			NetMsg.Instance.SendTowerRank();
		}
	}

	public void OnBtnClose()
	{
		if (_RunState != RunState.Runing)
		{
			CsharpSingleton<GuideAgent>.Instance.EndGuide("Tower", "Close");
			CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
		}
	}

	public void OnBtnRuleTip()
	{
		if (_RunState != RunState.Runing && null != _TowerRuleTip)
		{
			_TowerRuleTip.SetActiveEx(true);
			// Each rule line joins a tip text with an enum text whose literal `\n` sequences
			// become real newlines.
			_TowerRuleTip.Init(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Tower4") + CsharpSingleton<DataLoad>.Instance.enumText("LoongNest1").Replace("\\n", "\n"));
			_TowerRuleTip.AddText(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Tower5") + CsharpSingleton<DataLoad>.Instance.enumText("LoongNest2").Replace("\\n", "\n"));
			_TowerRuleTip.AddText(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Tower6") + CsharpSingleton<DataLoad>.Instance.enumText("LoongNest3").Replace("\\n", "\n"));
		}
	}

	public void OnFirstThrough(int floor)
	{
		if (null != _FirstThroughAward)
		{
			_FirstThroughAward.Init(floor);
			_FirstThroughAward.SetActiveEx(true);
		}
	}

	public void OnMsgGetTowerRewardRes(clientmsg.msgGetTowerRewardRes msg)
	{
		if (null != _TowerAwards)
		{
			_TowerAwards.SetActiveEx(true);
			_TowerAwards.Init(msg);
		}
	}

	private void OnMsgTowerRankRes(clientmsg.msgTowerRankRes msg)
	{
		if (null != _TowerRank)
		{
			_TowerRank.Init(msg);
			_TowerRank.SetActiveEx(true);
		}
	}

	/// <summary>
	/// After a sweep the layout is rebuilt as a fresh start and the view scrolls to the top.
	/// </summary>
	private void OnMsgTowerSwip()
	{
		Init(true);
		if (null != _scrowBar)
		{
			_scrowBar.value = 1f;
		}
	}

	/// <summary>
	/// Forces the Swipe button after Init, overriding the state InitBtnState just chose.
	/// </summary>
	private void OnMsgReset()
	{
		Init(true);
		if (null != _scrowBar)
		{
			_scrowBar.value = 1f;
		}
		SetBtnState(BtnState.Swipe);
	}

	private void OnMsgTowerDataUpdate()
	{
		Init(_IsStart10);
	}

	private void OnOpenUI(UIForm ui)
	{
		if (ui.UIID == UIFlag.UI_Ectype)
		{
			OtherUIEvent(false);
		}
	}

	private void OnCloseUI(UIFlag ui)
	{
		if (ui == UIFlag.UI_Ectype)
		{
			OtherUIEvent(true);
		}
	}

	/// <summary>
	/// Hides or shows this whole form along with the main-city title and camera. Showing it
	/// rebuilds as a fresh start because tower data may have changed inside the dungeon.
	/// </summary>
	private void OtherUIEvent(bool value)
	{
		this.SetActiveEx(value);
		if (value)
		{
			InitTowerOutput();
			Init(true);
		}
		CsharpSingleton<UICommom>.Instance.MainCityTitle(value);
		CsharpSingleton<UICommom>.Instance.MainCityCamera(value);
	}

	private enum BtnState
	{
		None,
		ReSet,
		Swipe,
		/// <summary>
		/// SetBtnState has no case for AcceptAwards, so it would only store the value.
		/// </summary>
		AcceptAwards
	}

	private enum RunState
	{
		None,
		LeftStart,
		RightStart,
		LeftEnd,
		RightEnd,
		Runing
	}
}
