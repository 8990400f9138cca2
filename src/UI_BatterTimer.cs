/*
 * Drives the battle HUD's countdown, pause panel, speed toggle and auto-battle toggle. An outside
 * caller feeds `UpdateTime` the remaining seconds; it draws mm:ss on the arena or normal timepiece
 * and shows the pause and auto buttons by mode and player level. Speed cycles through levels 1–3,
 * is saved per player name in PlayerPrefs, and maps to game speeds of 1, 1.25 and 1.5625 through
 * PauseController. The auto-battle choice is saved under "AutoBattle" and passed on through
 * `OnDelegateAutoBattle`.
 */
using UnityEngine;


public class UI_BatterTimer : MonoBehaviour
{
	public delegate void boolHander(bool iswin);
	public boolHander OnDelegateExite;
	public boolHander OnDelegateAutoBattle;

	[SerializeField] private UILabel _labelCommonTime;
	[SerializeField] private UILabel _labelArenaTime;
	[SerializeField] private GameObject _TimepieceNormal;
	[SerializeField] private GameObject _TimepieceArena;
	
	[SerializeField] private GameObject _TimerOut;

	[SerializeField]
	private GameObject _ButtonPause, _ButtonAccelerate, _PausePanel,
					   _AutoNormalGo,_AutoArenaGo,_AutoRaidGo;
	[SerializeField] private GameObject _objAccelerate1,_objAccelerate2;
	private int _accelerate = 1;

	public void UpdateTime(int TotleSeconds)
	{	
		int m = TotleSeconds / 60;
		int s = TotleSeconds % 60;

		string strTime = StringHelper.FormatEx("{0:D2}:{1:D2}",m,s);

		// The green and blue channels shrink with the time left: at 30 s they are 142/255 and at 0
		// s they are 112/255, so the label grows redder as time runs out.
		Color RedColor = new Color(1f, (112 + TotleSeconds) / 255f, (112 + TotleSeconds) / 255f);
		// The timeout marker stays shown until `HideTimeOut` is called.
		if(TotleSeconds <= 0) {
			OnTimeOut();
		} 

		// Arena and Wrestle both use the arena timepiece and never show the pause button.
		bool isArena = PSBattleCommon.ectypeType == EctypeType.Arena || PSBattleCommon.ectypeType == EctypeType.Wrestle;

		if(!isArena) {
			if(!_TimepieceNormal.activeInHierarchy) {
				_TimepieceNormal.SetActiveEx(true);
			}
			if(TotleSeconds <= 30) {
				this._labelCommonTime.color = RedColor;
			}
			_labelCommonTime.SetTextEx(strTime);

			//按钮
			if (PlayerData.Instance.Level >= DataLoad.Instance.enumValue("PauseLevel") &&
			    PSBattleCommon.ectypeType != EctypeType.Raid) {
				_ButtonPause.SetActiveEx(true);
			}
			else {
				_ButtonPause.SetActiveEx(false);
			}
		}
		else {
			if(!_TimepieceArena.activeInHierarchy) {
				_TimepieceArena.SetActiveEx(true);
			}
			if(TotleSeconds <= 30) {
				this._labelArenaTime.color = RedColor;
			}
			_labelArenaTime.SetTextEx(strTime);

			_ButtonPause.SetActiveEx(false);
		}

		_AutoArenaGo.SetActiveEx(isArena);
		_AutoRaidGo.SetActiveEx(PSBattleCommon.ectypeType == EctypeType.Raid);

		// The normal auto toggle shows only outside arena and raid, at or above the AutoLevel
		// level, and when the current ectype is not a solo challenge.
		_AutoNormalGo.SetActiveEx(!isArena && PSBattleCommon.ectypeType != EctypeType.Raid
		                        &&  PlayerData.Instance.Level >= DataLoad.Instance.enumValue("AutoLevel")
		                        &&  !ChallengeData.Instance.IsSoloType(GlobalSet.Instance.EctypeId));
	}

	//继续挑战
	public void OnBtnResume()
	{
		PauseController.ResumeGame();
		_PausePanel.SetActiveEx(false);
	}

	//退出
	public void OnBtnExite()
	{
		// The game is resumed before exit is raised, so leaving from the pause panel does not
		// leave the game paused.
		PauseController.ResumeGame();
		if(OnDelegateExite != null)
		{
			OnDelegateExite(false);//退出战斗
		}
	}

	private void OnTimeOut()
	{
		if(null != _TimerOut)
		{
			_TimerOut.SetActiveEx(true);
		}
	}

	public void HideTimeOut()
	{
		if(null != _TimerOut)
		{
			_TimerOut.SetActiveEx(false);
		}
	}

	//暂停
	public void OnBtnPause()
	{
		PauseController.PauseGame();
		_PausePanel.SetActiveEx(true);
	}

	public void SetAotoCheck(bool value)
	{
	    {
            _AutoNormalGo.SetActiveEx(value);

			// Below AutoLevel the saved choice is forced to 0 and the toggle is hidden, even when
			// `value` is true.
			if (PlayerData.Instance.Level < DataLoad.Instance.enumValue("AutoLevel"))
			{
				PlayerPrefs.SetInt("AutoBattle", 0);
				PlayerPrefs.Save();
				_AutoNormalGo.SetActiveEx(false);
			}
			else
			{
				if (value)
				{
					UIToggle uiToggle = _AutoNormalGo.GetComponentInChildren<UIToggle>();
					if (null == uiToggle)
					{
						return;
					}

					// Restores the saved choice into the toggle and replays it through
					// `OnBtnAutoBattle`, so listeners get the stored state.
					bool open = PlayerPrefs.GetInt("AutoBattle") > 0;
					uiToggle.value = open;
					OnBtnAutoBattle(open);
				}
			}
        }
	}
    

    bool IsAccelerateUnLock()
	{
		return PlayerData.Instance.Level >= DataLoad.Instance.enumValue("SpeedLevel");
	}

	public void SetAccelerate(bool value)
	{
		_ButtonAccelerate.SetActiveEx(value);

		if (!value)
		{
			_accelerate = 1;
			SetBattleAccelerate(1);
			return;
		}

		// While speed is locked, the speed and its saved value are reset to 1, and the button is
		// hidden and its collider disabled.
		if (!IsAccelerateUnLock())
		{
			_accelerate = 1;
			SetBattleAccelerate(1);
			PlayerPrefs.SetInt("SyriMexBattleSpeed" + PlayerData.Instance.Name, 1);
			PlayerPrefs.Save();
			_ButtonAccelerate.SetActiveEx(false);
			if (null != _ButtonAccelerate.collider)
			{
				_ButtonAccelerate.collider.enabled = false;
			}
		}
		else
		{

			// A missing key reads as 0 and is clamped up to 1.
			int speed = Mathf.Clamp(PlayerPrefs.GetInt("SyriMexBattleSpeed" + PlayerData.Instance.Name), 1, 3);
			SetBtnAccelerate(speed);
		}
	}

	public void OnBtnAccelerateCheck()
	{
		GuideAgent.Instance.EndGuide("Battle","Speed");
		if (!IsAccelerateUnLock()) return;

		int vipLevel = DataLoad.Instance.GetVipUseDoubleLevel();

		// Cycles 1→2→3→1. Reaching 3 needs the VIP level; otherwise it drops back to 1 and shows a
		// tip, so a low-VIP player sees 1→2→1.
		_accelerate++;
		if (_accelerate == 3)
		{
			if (PlayerData.Instance.Vip < vipLevel)
			{
				_accelerate = 1;
				SceneCommon.Instance.ShowTips( StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_BatterTimer3"), vipLevel) );
			}
		}
		else if (_accelerate > 3)
		{
			_accelerate = 1;
		}

		SetBtnAccelerate(_accelerate);                         
	}

	/// <summary>
	/// Each step multiplies the speed by 1.25: step 2 gives 1.25 and step 3 gives 1.25² = 1.5625.
	/// Every call saves the step.
	/// </summary>
	private void SetBtnAccelerate(int value)
	{
		_accelerate = value;

		if (_accelerate == 1)
		{
			_objAccelerate1.SetActiveEx(false);
			_objAccelerate2.SetActiveEx(false);
			SetBattleAccelerate(1);
        }
		else if (_accelerate == 2)
		{
			_objAccelerate1.SetActiveEx(true);
			_objAccelerate2.SetActiveEx(false);
            SetBattleAccelerate(1.25f);
		}
		else if (_accelerate == 3)
		{
			_objAccelerate1.SetActiveEx(false);
			_objAccelerate2.SetActiveEx(true);
            SetBattleAccelerate(1.5625f);
		}

		PlayerPrefs.SetInt("SyriMexBattleSpeed" + PlayerData.Instance.Name, _accelerate);
		PlayerPrefs.Save();
	}

	private void SetBattleAccelerate(float Value)
	{
		PauseController.ChangeGameSpeed(Value);
	}

	public void OnBtnAutoBattle(bool value)
	{
		if(OnDelegateAutoBattle != null) {
			OnDelegateAutoBattle(value);
		}

		PlayerPrefs.SetInt("AutoBattle", value ? 1 : 0);
		PlayerPrefs.Save();
	}

	public void OnBtnArenaAutoClick() {
		SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_BatterTimer1"));
	}

	public void OnBtnGuildAutoClick() {
		SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_BatterTimer2"));
	}
}
