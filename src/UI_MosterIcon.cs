/*
 * Shows a monster's head, its name and a boss mark for gold or silver bosses, all looked up by id
 * in the monster table. While the icon is held down, a tip with the name and description is shown.
 * The skills button reports the stored id to DelegateSkills.
 */
using UnityEngine;

public class UI_MosterIcon : MonoBehaviour {

	[SerializeField]private UITexture _Head;
	[SerializeField]private GameObject _Tip;
	[SerializeField]private GameObject _BoosSignGo;
	[SerializeField]private UILabel _LabelName;
	[SerializeField]private UILabel _LabelTip;
	public delegate void SkillHandler(int id);
	public SkillHandler DelegateSkills;

	private int _mosterId;
	public int MosterId 
	{
		get{ return _mosterId; }
		set{ _mosterId = value; }
	}


	public void Init(int Id)
	{
		// The id is stored before the lookup, so OnBtnSkillsDes still reports it when the monster
		// is not found.
		_mosterId = Id;
		Monster monster = CsharpSingleton<DataLoad>.Instance.GetMonster(_mosterId);
		if (null == monster)
			return;

		_BoosSignGo.SetActiveEx((monster.bossType == BossType.Glod || monster.bossType == BossType.Silver));
		_Head.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(monster.headIcon));
		_LabelName.SetTextEx(monster.name);
		_LabelTip.SetTextEx(monster.name + "\n" + monster.describe);
	}


	public void OnPress(bool press)
	{
		if (press)
		{
			_Tip.SetActiveEx(true);
		}
		else
		{ 
			_Tip.SetActiveEx(false);		
		}
	}

	public void OnBtnSkillsDes()
	{
		if (null != DelegateSkills)
		{
			DelegateSkills(_mosterId);
		}
	}
	
}
