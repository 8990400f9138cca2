using System;
using System.Collections;
using UnityEngine;

public class UI_Load : SceneSingleton<UI_Load>
{
	[SerializeField]
	private GameObject _objCamera;
	[SerializeField]
	private UILabel _lblLoading;
	[SerializeField]
	private GameObject _rootModel;
    [SerializeField]
    private UILabel _lblTip;	
	private int _curState = 0;
	private GameObject _objModel;
	
	private string[] _modelNames = new string[3]{"Loading1", "Loading2", "Loading3"};

	public UI_Load ()
	{
	}

	void Awake()
	{
		// Kept across scene loads so the loading screen stays up while the next level loads.
		DontDestroyOnLoad(gameObject);
	}

	public IEnumerator LoadingCoroutine(string scene)
	{
		if (string.IsNullOrEmpty(scene))
		{
			yield break;
		}
		 
		// Clears any model left under the root by a previous load before a new one is added.
		for (int i = 0; i < _rootModel.transform.childCount; ++i)
		{
			GameObject.Destroy(_rootModel.transform.GetChild(i).gameObject);
		}

		_objCamera.SetActive(true);

        RandomTip();

		// Upper bound is exclusive, so this yields 0..2, one index per entry in _modelNames.
		int rndNum = UnityEngine.Random.Range(0, 3);
		_objModel = PSLoadPrefab.Instance.InstantiateModel(_modelNames[rndNum]);
		if (null == _objModel)
		{
			yield break;
		}		
		_objModel.transform.InitParentAndTransform(_rootModel.transform);
		
		Animation anim = GetComponentInChildren<Animation>();
		if (null != anim)
		{
			anim.Play("Loading");
		}
		
		// Repeats every 40 seconds after the first 0.25 s; the direct call below shows "Loading"
		// at once.
		InvokeRepeating("AnimationAv", 0.25f, 40.0f);
				
		AnimationAv();
		
		// The scene loader is stepped one MoveNext per frame, so this coroutine ends when that
		// loader finishes.
		IEnumerator itor = SceneLoader.Instance.LoadEctype(scene);
		while (itor.MoveNext())
		{
			yield return null;
		}
	}

    void RandomTip()
    {
        int tipCount = DataLoad.Instance.GetLoadingTipCount();
        // Range(int, int) excludes its upper bound, so with 5 tips this picks 0..3 and the last
        // tip is never shown.
        int randomNumber = UnityEngine.Random.Range(0, tipCount-1);
       
        LoadingTip tipData = DataLoad.Instance.GetLoadingTipFromIndex(randomNumber);
        if (tipData == null) return;
        _lblTip.SetTextEx(tipData.Text.Replace("\\n", "\n"));
    }

	
	public void Loading(string scene)
	{
		StartCoroutine(LoadingCoroutine(scene));
	}
	
	public void Hide()
	{
		// Stops the text cycling before the camera is hidden so the label is not updated off
		// screen.
		CancelInvoke("AnimationAv");
		_objCamera.SetActive(false);

		GameObject.Destroy(_objModel);
	}
	
	public void AnimationAv()
	{
		SetLabel();
		
		// Cycles 0,1,2,3,0, giving zero to three trailing dots.
		if (++_curState > 3)
		{
			_curState = 0;
		}
	}
	
	private void SetLabel()
	{	
		switch (_curState)
		{
		case 0:
			_lblLoading.SetTextEx("Loading");
			break;
		case 1:
			_lblLoading.SetTextEx("Loading.");
			break;
		case 2:
			_lblLoading.SetTextEx("Loading..");
			break;
		case 3:
			_lblLoading.SetTextEx("Loading...");
			break;
		}
	}
}
