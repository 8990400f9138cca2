/*
 * Shows a skill-name tip that tracks a point at a fixed height above a battle role and destroys
 * itself one second after Init. Each LateUpdate places the whole object at the UpdateItemPos
 * result for that point. Depth only returns the value given to Init, and SetTipDepth layers the
 * tip's three widgets.
 */
using UnityEngine;

public class UI_BatterSkillTip : MonoBehaviour
{

	[SerializeField] private UILabel SkillLabal;
	[SerializeField] private UISprite SkillArrow;
	[SerializeField] private UISprite Skillbk;

	private GameObject _gameObject;
	private PSBattleRole _role;
	private float _height;
	private float _depth;
	private bool _isShow = true;

	public float Depth
	{
		get{ return _depth;}
	}
	public PSBattleRole role
	{
		get{ return _role;}
	}
	public void Init(string skillName, PSBattleRole role, float height, float addDepth)
	{
		_role = role;
		_height = height;
		_gameObject = this.gameObject;
		_depth = addDepth;
		SkillLabal.SetTextEx(skillName);
		this.Invoke("FreeTip", 1f);
	}
	public void SetTipDepth(int addDepth)
	{
		// This stacks the label over the arrow over the background: an addDepth of 10 gives depths
		// 12, 11 and 10.
		SkillLabal.depth = addDepth + 2;
		SkillArrow.depth = addDepth + 1;
		Skillbk.depth = addDepth;
	}
	public void Show(bool isShow)
	{
		_isShow = isShow;
		// Show(true) only clears the flag and doesn't reactivate a hidden tip.
		if (!isShow)
		{
			this.SetActiveEx(false);
		}
	}
	public void FreeTip()
	{
		if(null != _gameObject)
			Destroy(_gameObject);

		// FreeTip can be called before the timer fires, so cancelling it stops a second run.
		if(this.IsInvoking("FreeTip"))
		{
			this.CancelInvoke("FreeTip");
		}
	}
	
	private void LateUpdate()
	{
		if (!_isShow)
			return;
		if (!_role.Valid())
		{
			return;
		}
		if (null == _gameObject)return;
		_gameObject.transform.position = SceneSingleton<UI_BattleControl>.Instance.UpdateItemPos (_role.transform.position + _height * Vector3.up,1);
	}
}
