/*
 * Drives the race scene's UI from PSRaceControl events: the prepare, start and win banners, a
 * camera shake on the win, the result panel at the end, and timed commentary popups. Pet name
 * labels and, whenever a pet reports its rank, rank labels are cloned from template labels and
 * handed to PetUIFix with the UI camera, the main camera and the pet's transform. Handlers are
 * subscribed in Awake and Start and removed again in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class PSRaceUIControl : MonoBehaviour
{
	#region Property
	[SerializeField] private Camera _camUI;
	[SerializeField] private UISprite _sprPrepare;
	[SerializeField] private UISprite _sprStart;
	[SerializeField] private UISprite _sprWin;
	[SerializeField] private UISprite _sprCommentary;
	[SerializeField] private UILabel _lblCommentary;
	[SerializeField] private UILabel _lblPetName;
	[SerializeField] private UILabel _lblRank;
	[SerializeField] private Transform _resultModelRoot;
	[SerializeField] private UI_HandbookingerResult _HandbookingerResult;
	private PSRaceControl _raceControl;
	private PSBattleCamera _battleCamera;
	private List<PSRacePet> _listRacePet;
	private bool _isShowCommentaring;
	#endregion

	#region -MonoBehaviour-
	/// <summary>
	/// Reads the pet list reference once; a PSRaceControl must exist in the scene, since the
	/// subscriptions below dereference it.
	/// </summary>
	private void Awake()
	{
		// Get PSRaceControl
		_listRacePet = CsharpSingleton<PSRaceCommon>.Instance.listRacePet;
		_raceControl = FindObjectOfType(typeof(PSRaceControl)) as PSRaceControl;
		_battleCamera = FindObjectOfType(typeof(PSBattleCamera)) as PSBattleCamera;
		
		// Reg PSRaceControl Handler
		_raceControl.On_PreRun += On_PreRun;
		_raceControl.On_Run += On_Run;
		_raceControl.On_PreEnd += On_PreEnd;
		_raceControl.On_End += On_End;
		_raceControl.On_Commentary += On_Commentary;
	}
	
	private void Start()
	{
		for (int i = 0; i < _listRacePet.Count; i++)
		{
			PSRacePet racePet = _listRacePet[i];
			// Show Rank Handler
			racePet.On_ShowRank += On_ShowRank;
			
			// Pet Name
			UILabel lblPetName = Instantiate(_lblPetName) as UILabel;
			lblPetName.transform.InitParentAndTransform(_lblPetName.transform.parent);
			lblPetName.text = racePet.petName;
			lblPetName.gameObject.SetActive(true);
			PetUIFix petUIFix = lblPetName.gameObject.AddComponent<PetUIFix>();
			petUIFix.Init(_camUI, Camera.main, racePet.transform, 1.8f);
		}
	}
	
	private void OnDestroy()
	{
		for (int i = 0; i < _listRacePet.Count; i++)
		{
			PSRacePet racePet = _listRacePet[i];
			// Show Rank Handler
			racePet.On_ShowRank -= On_ShowRank;
		}
		// Unreg PSRaceControl Handler
		_raceControl.On_PreRun -= On_PreRun;
		_raceControl.On_Run -= On_Run;
		_raceControl.On_PreEnd -= On_PreEnd;
		_raceControl.On_End -= On_End;
		_raceControl.On_Commentary -= On_Commentary;
	}
	#endregion
	
	#region -PSRaceControl Handler-
	private void On_PreRun()
	{
		_sprPrepare.SetActiveEx(true);	
	}
	
	private void On_Run()
	{
		_sprStart.SetActiveEx(true);
	}
	
	private void On_PreEnd()
	{
		_sprWin.SetActiveEx(true);
		_battleCamera.StartShake(5, 50, 1f, 0.8f, new Vector3(0.5f, 0.5f, 0f), 2f * Mathf.PI);
	}
	
	private void On_End()
	{
		ShowResult();
	}
	
	private void On_Commentary(string content, string petName)
	{
		ShowCommentary(content, petName);
	}
	#endregion
	
	#region -On_ShowRank-
	private void On_ShowRank(PSRacePet racePet, int rank)
	{
		// Each call creates a new label, so a pet that reports its rank twice gets two labels;
		// unlike the name labels, ForceUpdate is called right after Init.
		UILabel lblRank = Instantiate(_lblRank) as UILabel;
		lblRank.transform.InitParentAndTransform(_lblRank.transform.parent);
		lblRank.text = rank.ToString();
		lblRank.gameObject.SetActive(true);
		PetUIFix petUIFix = lblRank.gameObject.AddComponent<PetUIFix>();
		petUIFix.Init(_camUI, Camera.main, racePet.transform, 2.5f);
		petUIFix.ForceUpdate();
	}
	#endregion
	
	#region -Button-
	public void OnClose()
	{
		SceneCommon.Instance.ReturnEmptyAndOpenUI(UIFlag.UI_Pet, UIFlag.UI_Handbookinger);
	}
	#endregion
	
	#region -Functions-
	private void ShowResult()
	{
		_resultModelRoot.SetActiveEx(true);
		_HandbookingerResult.SetActiveEx(true);
		// The result panel is initialised with 0 when viewing yesterday's record and 1 otherwise.
		_HandbookingerResult.Init(CsharpSingleton<HandbookingerData>.Instance.isYesterday ? 0 : 1);
	}
	
	/// <summary>
	/// Ignores empty content and any request while one is still on screen, so at most one
	/// commentary shows per 1.6 s window. The &lt;PetName&gt; token in content is replaced by
	/// petName, or removed when petName is empty, and the label grows from 0.75 to full scale over
	/// 0.25 s.
	/// </summary>
	private void ShowCommentary(string content, string petName)
	{
		if (!StringHelper.Valid(content))
		{
			return;
		}
		if (_isShowCommentaring)
		{
			return;
		}
		_isShowCommentaring = true;
		if (!StringHelper.Valid(petName))
		{
			petName = string.Empty;
		}
		_lblCommentary.SetTextEx(content.Replace("<PetName>", petName));
		_lblCommentary.transform.localScale = 0.75f * Vector3.one;
		_sprCommentary.SetActiveEx(true);
		TweenScale.Begin(_lblCommentary.gameObject, 0.25f, Vector3.one);
		// Cancelling first leaves only one pending HideCommentary.
		CancelInvoke("HideCommentary");
		Invoke("HideCommentary", 1.6f);
	}
	
	private void HideCommentary()
	{
		// Clearing the flag lets the next commentary through.
		_isShowCommentaring = false;
		_sprCommentary.SetActiveEx(false);
	}
	#endregion
}
