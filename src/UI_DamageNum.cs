/*
 * Shows a damage number that follows the screen x of a battle role and destroys itself SHOW_TIME
 * seconds after Init. The label and both tweens are exposed so the caller can set the text and
 * animation. LateUpdate keeps the popup's own y and sets z to 0.
 */
using UnityEngine;

public class UI_DamageNum : MonoBehaviour 
{
	const float SHOW_TIME = 1.5f;
	[SerializeField] private UILabel _label;//伤害数字
	[SerializeField] private TweenPosition _tweenPos;
	[SerializeField] private TweenScale _tweenScale;

	private Vector3 _tempPos;
	private Transform _mTrans;
	private PSBattleRole _role;
	private Transform _roleTrans;
	private GameObject _gameObject;
	private bool _isShow = true;

	public TweenPosition TweenPos
	{
		get{ return _tweenPos;}
	}

	public TweenScale TweenScale
	{
		get{ return _tweenScale;}
	}
	public UILabel mLabel
	{
		get{ return _label;}
	}
	public PSBattleRole role
	{
		get{ return _role;}
	}

	public void Init(PSBattleRole role)
	{
		_role = role;
		// With a null role, _roleTrans stays null. The number then never follows, but Free is
		// still scheduled.
		if (null != role)
		{
			_roleTrans = role.transform;
		}
		
		_gameObject = this.gameObject;
		this.Invoke("Free", SHOW_TIME);
	}
	public void Show(bool isShow)
	{
		// While _isShow is false, LateUpdate stops moving the number even if it is reactivated
		// from elsewhere.
		_isShow = isShow;
		if(isShow)
		{
			this.SetActiveEx(true);
		}
		else
			this.SetActiveEx(false);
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
	void Free()
	{
		if(null != _gameObject)
			Destroy(_gameObject);
	}
}
