/*
 * Shows one level on the world map. Init reads the level's table row, fills the icon and names,
 * and marks the last-played level with an arrow. It then picks the plain layout with stars, or the
 * boss layout, in which the gold boss's 3D model is spawned under a shared root. That model is
 * drawn by a separate camera, so its position is mapped from the marker's place in the map
 * camera's view. OnDisable destroys the model, OnEnable rebuilds it, and a tap goes to
 * DelegateTap.
 */
using UnityEngine;

public class UI_MapLevelIcon : MonoBehaviour
{

	public int EctypeID 
	{
		get {return _EctypeID ;}
		set {_EctypeID = value ;}
	}

	public int Stars 
	{
		get { return _stars; }
		set {_stars = value;}
	}


	[SerializeField]private UILabel _labelLevelName;
	[SerializeField]private UILabel _labelBossLevelName;

	[SerializeField]private GameObject _GeneralLevel;
	[SerializeField]private GameObject _BossLevel;
	[SerializeField]private Transform _BossPos;

	[SerializeField]private UISprite _SpriteLevelIcon;



	[SerializeField]private GameObject _stars1;
	[SerializeField]private GameObject _stars2;
	[SerializeField]private GameObject _stars3;
	[SerializeField]private GameObject _Bossstars1;
	[SerializeField]private GameObject _Bossstars2;
	[SerializeField]private GameObject _Bossstars3;

	[SerializeField]private UISprite _SpriteArrow;

	private Transform _BossRoot;
	private Camera _BossModelCamera;
	private Camera _EctypeCamera;

	/// <summary>
	/// Handlers receive the icon itself, so they can read EctypeID and Stars from it; the origin
	/// defaults to WorldMap.
	/// </summary>
	public delegate void MapLevelHandle(UI_MapLevelIcon icon,EctypeParam.enumComeFrom from = EctypeParam.enumComeFrom.WorldMap );
	public MapLevelHandle DelegateTap = null;

	private int _EctypeID;
	private int _stars;
	private GameObject _Boss;
	/// <summary>
	/// World position of the boss marker, captured in Init; Vector3.zero means it has not been
	/// captured yet.
	/// </summary>
	private Vector3 _bossPos;

	void OnEnable()
	{
		// A live model already exists, so nothing is spawned twice.
		if (null != _Boss)
			return;

		// Uses the _EctypeID from an earlier Init; no table row or a blank boss model path leaves
		// the icon without a model.
		Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
		if (ectype == null)
			return;

		string bossPath = GetEctypeBoss(ectype);
		if (!StringHelper.IsNullOrBlank(bossPath))
		{
			SetBossLevel(true,bossPath);
		}
	}

	void OnDisable()
	{
		DestroyBoss();
	}

	public void Init(int ectypeId, Transform bossRoot , Camera bossCamera ,Camera ectypeCamera,int Stars,int LastLevelId)
	{
		// All three are needed to place the boss, so if any is null the call changes nothing, not
		// even the id or stars.
		if (null == bossRoot || null == bossCamera || null == ectypeCamera)
			return;

		_EctypeID = ectypeId;
		_stars = Stars;
		_BossRoot = bossRoot;
		_BossModelCamera = bossCamera;
		_EctypeCamera = ectypeCamera;
		// Only the first Init captures this, so later calls reuse that world position even if the
		// marker has moved.
		if (_bossPos == Vector3.zero)
		{
			_bossPos = _BossPos.position;
		}

		Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
		if (ectype == null)
			return;

		_SpriteLevelIcon.SetSpriteEx(ectype.IconResourse,true);
		
		_labelLevelName.SetTextEx(ectype.mapDispName);
		_labelBossLevelName.SetTextEx(ectype.mapDispName);

		if(ectypeId == LastLevelId)
		{
			_SpriteArrow.SetActiveEx(true);
		}else{
			_SpriteArrow.SetActiveEx(false);
		}

		// A non-blank gold-boss model path selects the boss layout; otherwise the plain layout
		// shows the stars.
		string bossPath = GetEctypeBoss(ectype);
		if (!StringHelper.IsNullOrBlank(bossPath))
		{
			SetBossLevel(true,bossPath);
			SetGenaralLevel(false);
			SetBossStars(Stars);
		}
		else
		{
			SetBossLevel(false,string.Empty);
			SetGenaralLevel(true);
			SetStars(Stars);
		}


	}

	/// <summary>
	/// Shows starNum of the three slots in order: 2 turns on slots 1 and 2 and leaves slot 3 off, 0
	/// or less also hides the slots' parents, and more than 3 shows all three.
	/// </summary>
	private void SetStars(int starNum)
	{
		if(starNum <=0 ){
			_stars1.transform.parent.SetActiveEx(false);
			_stars2.transform.parent.SetActiveEx(false);
			_stars3.transform.parent.SetActiveEx(false);
		}
		else{
			_stars1.transform.parent.SetActiveExReal(true);
			_stars2.transform.parent.SetActiveExReal(true);
			_stars3.transform.parent.SetActiveExReal(true);

		}
		// Clearing every star first means a lower count than the previous call hides the extra
		// ones.
		_stars1.SetActiveEx(false);
		_stars2.SetActiveEx(false);
		_stars3.SetActiveEx(false);

		if(starNum >0 ){
			_stars1.SetActiveExReal(true);
		}
		
		if(starNum > 1){
			_stars2.SetActiveExReal(true);
		}
		if(starNum >2 ){
			_stars3.SetActiveExReal(true);			
		}
	}
	
	private void SetBossStars(int starNum)
	{

		if(starNum <=0 ){
			_Bossstars1.transform.parent.SetActiveEx(false);
			_Bossstars2.transform.parent.SetActiveEx(false);
			_Bossstars3.transform.parent.SetActiveEx(false);
		}
		else{
			_Bossstars1.transform.parent.SetActiveEx(true);
			_Bossstars2.transform.parent.SetActiveEx(true);
			_Bossstars3.transform.parent.SetActiveEx(true);			
		}


		_Bossstars1.SetActiveEx(false);
		_Bossstars2.SetActiveEx(false);
		_Bossstars3.SetActiveEx(false);
		if(starNum >0 ){
			_Bossstars1.SetActiveEx(true);
		}
		
		if(starNum > 1){
			_Bossstars2.SetActiveEx(true);
		}
		if(starNum >2 ){
			_Bossstars3.SetActiveEx(true);			
		}
	}

	private void SetBossLevel(bool value, string mosterPath)
	{
		// Besides toggling the panel, true spawns a fresh model from mosterPath and false hides
		// the current model.
		_BossLevel.SetActiveEx(value);
		if (value)
			GetBossModles(mosterPath);
		else
			_Boss.SetActiveEx(false);
	}

	private void SetGenaralLevel(bool value)
	{
		_GeneralLevel.SetActiveEx(value);
	}
	public void OnBtnLevelMap()
	{
		if (null != DelegateTap)
		{
			DelegateTap(this,EctypeParam.enumComeFrom.WorldMap);
		}
	}

	/// <summary>
	/// Returns the model path of the monster from GetGoldBoss, or an empty string when there is
	/// none.
	/// </summary>
	private string GetEctypeBoss(Ectype ectype)
	{
		Monster monster = ectype.GetGoldBoss();
		if (monster == null)
			return string.Empty;
		
		return monster.model;
	}

	private void GetBossModles(string monsterPath)
	{
		if (StringHelper.IsNullOrBlank(monsterPath))
			return;
		// The previous model is removed first, so one icon never holds two.
		DestroyBoss();
		


		GameObject boss = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(monsterPath);
		if (null == boss)
			return;


		if(null != _BossRoot){
			boss.transform.parent = _BossRoot;
		}

		// Resets the local transform under the root and turns the model 150 degrees about Y; the
		// world position set below then overrides only the position.
		boss.transform.localScale = Vector3.one;
		boss.transform.localPosition = Vector3.zero;
		boss.transform.localRotation = Quaternion.Euler(new Vector3(0f,150f,0f));

		// Turns the marker's world point into the map camera's viewport and back out through the
		// boss camera, so the model shows at the same screen spot. A marker at screen centre and
		// depth d gives viewport (0.5, 0.5, d), which puts the model at the boss camera's centre,
		// d units in front of it.
		Vector3 pos = Vector3.zero;
		if(null != _BossPos){
			pos = _EctypeCamera.WorldToViewportPoint(_bossPos);
		}

		pos = _BossModelCamera.ViewportToWorldPoint(pos);

		boss.transform.position = pos;

		_Boss = boss;
	}

	private void DestroyBoss()
	{
		if (null != _Boss)
		{	
			_Boss.transform.parent = null;
			GameObject.Destroy(_Boss);
		}
	}
}
