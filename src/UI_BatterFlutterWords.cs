/*
 * Shows a floating icon and number for a battle role and removes itself after SHOW_TIME seconds.
 * Init stores the role, fills the sprite and label, sets the tween's from/to around the current
 * local position, activates the object and schedules Free. While shown, LateUpdate moves only the
 * x of the popup to the role's point from UI_BattleControl.UpdateItemPos. It keeps the popup's
 * current y and sets z to 0. ShowControl hides or shows the popup and pauses or resumes this
 * following.
 */
using UnityEngine;

public class UI_BatterFlutterWords : MonoBehaviour 
{
	const float SHOW_TIME = 1f;
	[SerializeField] private UISprite _SpriteIcon;//伤害数字图片
	[SerializeField] private UILabel _LabelNum;//伤害数字
	[SerializeField] private TweenPosition _tweenPos;

	private Vector3 _tempPos;
	private Transform _mTrans;
	private PSBattleRole _role;
	private Transform _roleTrans;
	private GameObject _gameObject;
	private bool _isShow = true;

	public PSBattleRole role
	{
		get{ return _role;}
	}
	public void Init(PSBattleRole role, FightShowText fightShowText, string strNum)
	{
		// A null role returns before Free is scheduled, so this class never destroys that popup.
		if(null == role)
			return;
		_role = role;
		_gameObject = this.gameObject;
		_roleTrans = role.transform;
		if(fightShowText != null)
		{
			// Without fightShowText, the sprite and label keep their prefab state and no tween
			// range is set.
			SetFlluter(fightShowText.showIcon, strNum, fightShowText.isUp);
		}
		this.SetActiveEx(true);
		// Free is invoked by its name as a string, so renaming the method silently stops the
		// cleanup.
		this.Invoke("Free", SHOW_TIME);
	}
	void SetFlluter(string text, string num, bool isUp)
	{
		if(text.Valid())
		{
			_SpriteIcon.SetSpriteEx(text, true);	
		}
		else
		{
			_SpriteIcon.enabled = false;
		}
		if(num.Valid())
		{
			_LabelNum.SetActiveEx(true);
			_LabelNum.text = num;
		}
		else
		{
			_LabelNum.SetActiveEx(false);
		}
		SetTweenPos(this.transform.localPosition, isUp);
	}
	public void ShowControl(bool isShow)
	{
		_isShow = isShow;
		if(isShow)
		{
			this.SetActiveEx(true);
		}
		else
		{
			this.SetActiveEx(false);
		}
	}
	void Awake()
	{
		_mTrans = transform;
	}
	void LateUpdate()
	{
		if (!_isShow) return;
		if (null == _roleTrans)
			return;

		_tempPos = SceneSingleton<UI_BattleControl>.Instance.UpdateItemPos (_roleTrans.position,2);
		_mTrans.position = new Vector3(_tempPos.x, _mTrans.position.y, 0);
	}

	void SetTweenPos(Vector3 pos, bool isUp)
	{
		if(null == _tweenPos)	return;
		// For a local y of 50, rising goes from -50 to 150, while falling goes from 190 down to
		// 50.
		if(isUp)
		{
			_tweenPos.from = new Vector3(pos.x, pos.y - 100, pos.z);
			_tweenPos.to = new Vector3(pos.x, pos.y + 100, pos.z);
		}
		else
		{
			_tweenPos.from = new Vector3(pos.x, pos.y + 140, pos.z);
			_tweenPos.to = pos;
		}
	}
	void Free()
	{
		if(null != _gameObject)
			Destroy(_gameObject);
	}


}
