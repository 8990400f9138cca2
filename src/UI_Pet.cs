/*
 * Drives the pet screen: it shows the food icons, the pet slot icons and a 3D model with a status
 * bar for each pet on the array, and sends feed, touch and seek requests to the server. OnEnable
 * subscribes to server acknowledgements and to PetTouch input, and OnDisable removes the same
 * handlers. Init builds the food icons, then the slot icons, then the models, then selects the
 * default pet, because selection needs the models and bars to exist. Most acknowledgements rebuild
 * part or all of this state. The dictionaries keyed by pet index tie each model to its bar and
 * touch effect, and _CurModleIndex decides which pet a feed or touch request targets.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using clientmsg;

public class UI_Pet : UIForm
{
    [SerializeField]
    private Transform _PetRoot;
    [SerializeField]
    private Camera _CameraUI;
    [SerializeField]
    private Camera _CameraMain;
    [SerializeField]
    private UI_PetModelBar _PetModelBar;
    [SerializeField]
    private Transform _TransBarParent;
    [SerializeField]
    private PetTouch _PetTouch;
    [SerializeField]
    private UI_PetSeek _PetSeek;
    [SerializeField]
    private GameObject _PetEffectGo;
    [SerializeField]
    private UILabel _LabelLeftSeekRecoverTime;
    [SerializeField]
    private UILabel _LabelLeftSeekTime;
    [SerializeField]
    private UI_RuleTip _Rule;
    [SerializeField]
    private GameObject _TouchEffectGo;
    [SerializeField]
    private GameObject _LevelUpEffectGo;
    [SerializeField]
    private Pet_Inspector _petInspector;
    [SerializeField]
    private AttrIcon _AttrIcon;
    [SerializeField]
    private UIGrid _Grid;
    [SerializeField]
    private List<UI_PetIcon> _ListPetIcons = new List<UI_PetIcon>();
    [SerializeField]
    private List<Transform> _ListPetPos = new List<Transform>();
    [SerializeField]
    private List<ItemIcon> _listFoodIcons = new List<ItemIcon>();
    [SerializeField]
    private List<PSSceneNpc> _ListNpc = new List<PSSceneNpc>();
    [SerializeField]
    private TweenPositionX m_TweenAttrs;
    [SerializeField]
    private List<Transform> _ListTransTween = new List<Transform>();

    /// <summary>
    /// Pet models keyed by the pet index from PlayerData.DicOnArray; OnClickPet and OnTouchPet
    /// search it to map a clicked GameObject back to its index.
    /// </summary>
    private Dictionary<int, GameObject> _DicPetModels = new Dictionary<int, GameObject>();
    /// <summary>
    /// One status bar per loaded model, under the same key, so acknowledgements can find the bar
    /// for msg.pet_index.
    /// </summary>
    private Dictionary<int, UI_PetModelBar> _DicPetBar = new Dictionary<int, UI_PetModelBar>();
    /// <summary>
    /// Cached touch effect per pet, made on first touch and restarted on later touches.
    /// </summary>
    private Dictionary<int, GameObject> _DicTouchEffect = new Dictionary<int, GameObject>();
    /// <summary>
    /// Index of the pet that feed and touch requests are sent for; it is set by SelectPet and
    /// OnTouchPet and reset to 0 by InitModle.
    /// </summary>
    private int _CurModleIndex = 0;
    /// <summary>
    /// The single selection marker; LoadPetModelSelectEffect destroys the old one before it
    /// attaches a new one.
    /// </summary>
    private GameObject _CurPetSeleEffect = null;
    /// <summary>
    /// True means the next press of the attributes button plays the panel tween forward; each press
    /// flips it.
    /// </summary>
    private bool IsAttrTween = true;

    /// <summary>
    /// Every handler added here is removed in OnDisable, so a disabled screen gets no server
    /// acknowledgements or touch input.
    /// </summary>
    void OnEnable()
    {
        MessageDispatcher.msgAckFeedPet += OnMsgAckFeed;
        CsharpSingleton<PetData>.Instance.DelegatePetTouch += OnMsgAckTouch;
        MessageDispatcher.msgAckUpDownPet += OnMsgAckUpDown;
        MessageDispatcher.msgAckSeekPet += OnAckSeekPet;
        MessageDispatcher.msgAckInitPet += OnMsgInitPet;
        _PetTouch.DelegateClick += OnClickPet;
        _PetTouch.DelegateTouch += OnTouchPet;
        HandbookingerData.OpenHanderBookingerUI += OpenHandbookIngerUI;
    }

    void Start()
    {
        //GuideAgent InitGuide
        CsharpSingleton<GuideAgent>.Instance.EnterModule("Pet");

        // The guide step is keyed in the player's extra data by the token "{58000}"; if it is
        // absent, the pet init request is sent once and the guide is started. Init also runs again
        // when msgAckInitPet arrives.
        string extraData = PlayerData.Instance.GetExtraData(1);
        if (!extraData.Contains("{58000}"))
        {
            NetMsg.Instance.SendInitPet();
            CsharpSingleton<GuideAgent>.Instance.RecordGuide(58000);
            CsharpSingleton<GuideAgent>.Instance.StartGuide(58002);
        }

        CsharpSingleton<UICommom>.Instance.StartTween(_ListTransTween);

        // Init runs here as well, so the screen is filled with the current data even before any
        // acknowledgement arrives.
        Init();
        //Audio-----//
        CsharpSingleton<PSMusicManager>.Instance.Play("nongchang");
        //----------//
    }

    /// <summary>
    /// Runs every frame so that the seek count and the recovery countdown stay current.
    /// </summary>
    void Update()
    {
        SetSeekTips();
    }

    void OnDisable()
    {
        MessageDispatcher.msgAckFeedPet -= OnMsgAckFeed;
        CsharpSingleton<PetData>.Instance.DelegatePetTouch -= OnMsgAckTouch;
        MessageDispatcher.msgAckUpDownPet -= OnMsgAckUpDown;
        MessageDispatcher.msgAckSeekPet -= OnAckSeekPet;
        MessageDispatcher.msgAckInitPet -= OnMsgInitPet;
        HandbookingerData.OpenHanderBookingerUI -= OpenHandbookIngerUI;

        _PetTouch.DelegateClick -= OnClickPet;
        _PetTouch.DelegateTouch -= OnTouchPet;
    }
	
	/// <summary>
	/// Pairs with EnterModule in Start.
	/// </summary>
	void OnDestroy()
	{
		CsharpSingleton<GuideAgent>.Instance.ExitModule("Pet");
	}
    //Init---------//
    private void Init()
    {
        // Order matters: SelectPet looks up the model and bar that InitModle creates, so it has to
        // run last.
        InitFoodIcon();
        InitPetIcon();
        InitModle();
        SelectPet(CsharpSingleton<PetData>.Instance.GetArrayDefaultPet());
    }

    /// <summary>
    /// Each of the first three food icons is bound to a fixed item ID; if the list is shorter, the
    /// IDs without an icon are skipped.
    /// </summary>
    private void InitFoodIcon()
    {
        if (_listFoodIcons.Count > 0)
        {
            InitItem(_listFoodIcons[0], 41);
        }
        if (_listFoodIcons.Count > 1)
        {
            InitItem(_listFoodIcons[1], 42);
        }
        if (_listFoodIcons.Count > 2)
        {
            InitItem(_listFoodIcons[2], 43);
        }
    }

    /// <summary>
    /// Fills the slot icons with the given pet indices, or with the keys of DicOnArray when no list
    /// is passed. Slot numbers passed to the level check are 1-based (count + 1). A non-blank lock
    /// string marks the slot locked and shows the text.
    /// </summary>
    private void InitPetIcon(List<int> list = null)
    {
        int count = 0;
        if (ListHelper.IsNullOrEmpty(list))
        {
            list = new List<int>(PlayerData.Instance.DicOnArray.Keys);
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (count < _ListPetIcons.Count)
            {
                if (null == _ListPetIcons[count])
                {
                    continue;
                }

                string lockStr = VeryFyPetArrayLevelWithoutTips(count + 1);
                if (!StringHelper.IsNullOrBlank(lockStr))
                {
                    _ListPetIcons[count].SetLock(true, lockStr);
                    continue;
                }
                else
                {
                    _ListPetIcons[count].SetLock(false, string.Empty);
                }

                _ListPetIcons[count].Init(list[i], count+1);
                _ListPetIcons[count].DelegateClick = OnPetIconClick;
            }
            ++count;
        }

        // Any icons left after the pets are used up become empty slots: Init(0, slot).
        // OnPetIconClick treats Index 0 as an empty slot.
        while (count < _ListPetIcons.Count)
        {
            if (null == _ListPetIcons[count])
            {
                ++count;
                continue;
            }
            
            string lockStr = VeryFyPetArrayLevelWithoutTips(count + 1);
            if (!StringHelper.IsNullOrBlank(lockStr))
            {
                _ListPetIcons[count].SetLock(true, lockStr);
            }
            else
            {
                _ListPetIcons[count].SetLock(false, string.Empty);
            }

            _ListPetIcons[count].Init(0, count+1);
            _ListPetIcons[count].DelegateClick = OnPetIconClick;
            ++count;
        }
    }

    /// <summary>
    /// Rebuilds all models from scratch: Recovery destroys the old models, bars and touch effects,
    /// then one model is loaded per pet on the array, and SetPetMove starts them walking.
    /// </summary>
    private void InitModle()
    {
        _CurModleIndex = 0;
        Recovery();
        foreach (KeyValuePair<int, PetUpDate> pair in PlayerData.Instance.DicOnArray)
        {
            LoadPetModel(pair.Key);
        }
        SetPetMove();
    }

    /// <summary>
    /// If the player does not hold the item, the icon is drawn from static item data and gets no
    /// click handler, so it cannot feed. Only an owned item is wired to OnSendFeedPetMsg.
    /// </summary>
    private void InitItem(ItemIcon Icon, int Index)
    {
        if (null == Icon)
        {
            return;
        }

        CItem item = PlayerData.Instance.GetItemFromID(Index);
        
        if (item == null)
        {
            ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(Index);
            Icon.Init0(itemData.ItemId, 0, true);
        }
        else
        {
            Icon.DelegateClick = OnSendFeedPetMsg;
            Icon.Init0(item, 0);
        }
    }

    /// <summary>
    /// Destroys every existing child of the grid, then adds one AttrIcon for each entry of the
    /// summed attributes of the pets on the array. The grid is repositioned after the rebuild so
    /// that the new icons are laid out.
    /// </summary>
    private void InitAttr()
    {

        _Grid.Reposition();
        List<Transform> list =  _Grid.GetChildList();
        foreach (Transform trans in list)
        {
           
            _Grid.RemoveChild(trans);
            trans.transform.parent = null;
            Destroy(trans.gameObject);
        }
        

        Dictionary<AttrType, float> dic = CsharpSingleton<PetData>.Instance.GetOnArrayPetsAttr();
        foreach (KeyValuePair<AttrType, float> attr in dic)
        {
            AttrIcon Icon = Instantiate(_AttrIcon) as AttrIcon;
            if (null == Icon)
            {
                continue;
            }
            Icon.Init(attr.Key, attr.Value);
            Icon.SetAttrNameColor(new Color(240.0f / 255.0f, 190.0f / 255.0f, 75.0f / 255.0f));
            Icon.transform.parent = _Grid.transform;
            Icon.transform.localPosition = Vector3.zero;
            Icon.transform.localScale = Vector3.one;
        }

        _Grid.Reposition();
    }

    /// <summary>
    /// Shows the seeks left as a value out of PetSeekLimit, in red when none are left and green
    /// otherwise. The countdown appears only while fewer than the limit remain.
    /// </summary>
    private void SetSeekTips()
    {
        int leftTimes = CsharpSingleton<PetData>.Instance.SeekLeftTimes;
        string strColor = leftTimes <= 0 ? "[ff0000]" + leftTimes.ToString() + "[-]" : "[00ff00]" + leftTimes.ToString() + "[-]";
        _LabelLeftSeekTime.SetTextEx(strColor + "/" + CsharpSingleton<DataLoad>.Instance.enumValue("PetSeekLimit"));

        if (leftTimes < CsharpSingleton<DataLoad>.Instance.enumValue("PetSeekLimit"))
        {
            _LabelLeftSeekRecoverTime.SetActiveEx(true);
            DateTime time = CsharpSingleton<PetData>.Instance.LastSeekTime;
            TimeSpan diff = DateTimeHelper.Now - time;
            int leftTimes2 = 0;
            // Counts the whole recovery periods that have passed since LastSeekTime. The count is
            // clamped to the range 0 to PetSeekLimit and moved forward that many periods, and the
            // countdown is the time left to the end of the next period. Example with PetSeekRec =
            // 600 and a last seek 1500 s ago: 1500/600 = 2.5 gives 2, so time is last + 1200, and
            // left = 1200 − 1500 + 600 = 300 s, shown as "00:05:00 Get Once".
            double dbleftIn = diff.TotalSeconds / (double)CsharpSingleton<DataLoad>.Instance.enumValue("PetSeekRec");
            leftTimes2 += Mathf.Clamp((int)dbleftIn, 0, CsharpSingleton<DataLoad>.Instance.enumValue("PetSeekLimit"));
            time = time.AddSeconds(leftTimes2 * CsharpSingleton<DataLoad>.Instance.enumValue("PetSeekRec"));

            TimeSpan left = time - DateTimeHelper.Now + new TimeSpan(0, 0, 0, CsharpSingleton<DataLoad>.Instance.enumValue("PetSeekRec"));
            // The text is still written when the label is hidden, but it is not visible.
            if ((int)left.TotalSeconds <= 0)
            {
                _LabelLeftSeekRecoverTime.SetActiveEx(false);
            }
            _LabelLeftSeekRecoverTime.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}", left.Hours, left.Minutes, left.Seconds) + " Get Once");
        }
        else
        {
            _LabelLeftSeekRecoverTime.SetActiveEx(false);
        }
    }

    //Model---------//
    private void LoadPetModel(int PetIndex)
    {
        // Stops without creating anything if the pet data, the table row or the model prefab is
        // missing; then no model and no bar exist for this index.
        PetAttr attr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(PetIndex);
        if (null == attr)
        {
            return;
        }
        Pet pet = CsharpSingleton<DataLoad>.Instance.GetPet(attr.PetId);
        if (null == pet)
        {
            return;
        }
        GameObject GoModel = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(pet.Model);
        if (null == GoModel)
        {
            return;
        }

        // The spawn point and name come from how many models are already loaded, not from
        // PetIndex. So the n-th model that loads takes _ListPetPos[n], and when an earlier pet
        // fails to load, the next pet moves into its position.
        int count = _DicPetModels.Count;
        if (count < _ListPetPos.Count && null != _ListPetPos[count])
        {
            GoModel.transform.position = _ListPetPos[count].position;                 
        }

        GoModel.transform.localScale = pet.Scale*Vector3.one;
        GoModel.name = "Pet_" + count;
        GoModel.transform.parent = _PetRoot;
        // The bar is created only after the model is stored, and it tracks this model's transform
        // so that it follows it on screen.
        _DicPetModels[PetIndex] = GoModel;
        InitPetBar(GoModel, PetIndex);
    }

    /// <summary>
    /// Pairs models with walkers in dictionary enumeration order; models beyond the walker count
    /// stay still. All walkers are given their model before any of them plays.
    /// </summary>
    private void SetPetMove()
    {
        int i = 0;
        foreach (KeyValuePair<int, GameObject> pair in _DicPetModels)
        {
            if (i < _ListNpc.Count)
            {
                _ListNpc[i].ResetPara(true, pair.Value.name, 1f);
                _ListNpc[i].SetModel(pair.Value, pair.Value.transform.localScale.x);
            }
            ++i;
        }

        for (int j = 0; j < _DicPetModels.Count; j++)
        {
            if (j < _ListNpc.Count)
            {
                _ListNpc[j].Play();
            }
        }
    }

    //Bar---------//
    private void InitPetBar(GameObject go, int PetIndex)
    {
        // Uses Dictionary.Add, so a second bar for the same index would throw; InitModle clears
        // the bars through Recovery before any model is loaded.
        UI_PetModelBar Bar = Instantiate(_PetModelBar) as UI_PetModelBar;
        Bar.transform.parent = _TransBarParent;
        Bar.transform.localScale = Vector3.one;
        Bar.Init(PetIndex);
        // Places the bar by mapping the model's world position from the main camera into the UI
        // camera.
        Bar.FixEmotionPos(_CameraUI, _CameraMain, go.transform);
        Bar.DelegateLevelUp = OnPetLevelUp;
        _DicPetBar.Add(PetIndex, Bar);
    }

    private UI_PetModelBar GetPetModelBar(int Index)
    {
        if (_DicPetBar.ContainsKey(Index))
        {
            return _DicPetBar[Index];
        }
        return null;
    }

    //Recovery--------//
    private void Recovery()
    {
        foreach (KeyValuePair<int, GameObject> pair in _DicPetModels)
        {
            if (null != pair.Value)
            {
                Destroy(pair.Value);
            }
        }
        _DicPetModels.Clear();

        foreach (KeyValuePair<int, UI_PetModelBar> pair in _DicPetBar)
        {
            pair.Value.DelegateLevelUp -= OnPetLevelUp;
            if (null != pair.Value)
            {
                Destroy(pair.Value.gameObject);
            }
        }
        _DicPetBar.Clear();

        foreach (KeyValuePair<int, GameObject> pair in _DicTouchEffect)
        {
            if (null != pair.Value)
            {
                Destroy(pair.Value);
            }
        }
        _DicTouchEffect.Clear();
    }

    //GameObject----///
    private GameObject GetModelFromIndex(int Index)
    {
        if (_DicPetModels.ContainsKey(Index))
        {
            return _DicPetModels[Index];
        }
        return null;
    }

    private void RemoveModelFromIndex(int Index)
    {
        GameObject GoModel = GetModelFromIndex(Index);
        if (null == GoModel)
        {
            return;
        }
        Destroy(GoModel);
        _DicPetModels.Remove(Index);
    }

    private GameObject GetTouchEffectFromIndex(int Index)
    {
        if (_DicTouchEffect.ContainsKey(Index))
        {
            return _DicTouchEffect[Index];
        }
        return null;
    }

    //Click OnClick--------//
    private void OnPetIconClick(UI_PetIcon Icon)
    {
        // Locked slots stop here; the level check shows its own tip.
        if (!VeryFyPetArrayLevel(Icon.Slote))
        {
            return;
        }

        if (CsharpSingleton<PetData>.Instance.PetCount < 1)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Pet1"), true, TipsType.None);
            return;
        }

        // An empty slot (Index 0) can open the inspector only if some pet is not yet on the array
        // to fill it.
        if (Icon.Index == 0)
        {
            if (CsharpSingleton<PetData>.Instance.PetNotOnArrayCount < 1)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Pet2"), true, TipsType.None);
                return;
            }
        }

        _petInspector.SetActiveEx(true);
        _petInspector.InitPit(Icon.Index);
    }

    private void OnPetLevelUp(int PetIndex)
    {
        GameObject GoModel = GetModelFromIndex(PetIndex);
        if (null == GoModel)
        {
            return;
        }

        // Each level-up adds a new effect under the model. The effect is not tracked, and it is
        // destroyed along with the model.
        LoadPetModelLevelUpEffect(GoModel);
    }

    /// <summary>
    /// Checks the player's level against the config entry for slots 1 to 3. When the level is too
    /// low, whatever ShowTips returns becomes the result. Any other slot logs an error and returns
    /// false.
    /// </summary>
    private bool VeryFyPetArrayLevel(int slote)
    {
        if (1 == slote)
        {
            int needLevel = CsharpSingleton<DataLoad>.Instance.enumValue("Pet1Level");
            if (PlayerData.Instance.Level < needLevel)
            {
                return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Pet3"), false, TipsType.None);
            }
        }
        else if (2 == slote)
        {
            int needLevel = CsharpSingleton<DataLoad>.Instance.enumValue("Pet2Level");
            if (PlayerData.Instance.Level < needLevel)
            {
                return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Pet3"), false, TipsType.None);
            }
        }
        else if (3 == slote)
        {
            int needLevel = CsharpSingleton<DataLoad>.Instance.enumValue("Pet3Level");
            if (PlayerData.Instance.Level < needLevel)
            {
                return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Pet3"), false, TipsType.None);
            }
        }
        else
        {
            Debug.LogError("wrong open level!");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Works like VeryFyPetArrayLevel but shows no tip. It returns an empty string when the slot is
    /// open, or the required level followed by a client tip text when it is locked. Any slot
    /// outside 1 to 3 returns the literal "null", a non-empty string, so InitPetIcon shows that
    /// slot as locked.
    /// </summary>
    private string VeryFyPetArrayLevelWithoutTips(int slote)
    {
        string leftLevel = string.Empty;
        if (1 == slote)
        {
            int needLevel = CsharpSingleton<DataLoad>.Instance.enumValue("Pet1Level");
            if (PlayerData.Instance.Level < needLevel)
            {
                return needLevel.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Pet4");
            }
        }
        else if (2 == slote)
        {
            int needLevel = CsharpSingleton<DataLoad>.Instance.enumValue("Pet2Level");
            if (PlayerData.Instance.Level < needLevel)
            {
                return needLevel.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Pet4");
            }
        }
        else if (3 == slote)
        {
            int needLevel = CsharpSingleton<DataLoad>.Instance.enumValue("Pet3Level");
            if (PlayerData.Instance.Level < needLevel)
            {
                return needLevel.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Pet4");
            }
        }
        else
        {
            Debug.LogError("wrong open level!");
            return "null";
        }

        return leftLevel;
    }

    //On Button Click---------//
    public void OnBtnPetattrs()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Pet", "Attribute");
        m_TweenAttrs.gameObject.SetActiveEx(true);
        // Starting the factor at 0 or 1 makes each press run the full slide, whatever point the
        // tween had reached. The attribute list is rebuilt on every press, both on open and on
        // close.
        if (IsAttrTween)
        {
             m_TweenAttrs.tweenFactor = 0f;
            m_TweenAttrs.PlayForward();
        }
        else
        {
              m_TweenAttrs.tweenFactor = 1f;
            m_TweenAttrs.PlayReverse();
        }
        IsAttrTween = !IsAttrTween;
        InitAttr();
    }

    public void OnBtnSeek()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Pet", "Hunt");
        // Requires at least one pet on the array and at least one seek left.
        if (!VeryfyPetSeek())
        {
            return;
        }
        _PetSeek.SetActiveEx(true);
        _PetSeek.Init();
    }

    public void OnBtnClose()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Pet", "Close");
        // Leaves this screen by returning to an empty scene state and opening the farm UI.
        SceneCommon.Instance.ReturnEmptyAndOpenUI(UIFlag.UI_Farm, null);
    }

    public void OnBtnRuleTip()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Pet", "Rule");
        if (null != _Rule)
        {
            _Rule.SetActiveEx(true);
            // The config text holds a literal backslash-n sequence, which is turned into real line
            // breaks before display.
            _Rule.Init(CsharpSingleton<DataLoad>.Instance.enumText("PetInfo").Replace("\\n", "\n"));
        }
    }

    public void OnBtnCloseHeadContainer()
    {
        _petInspector.SetActiveEx(false);
        _petInspector.DelegateClick = null;
    }

    //On msg send-------//
    public void OnSendFeedPetMsg(ItemIcon Icon)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Pet", "Food1");

        if (!VeryfyFeed(Icon.Index))
        {
            return;
        }
        // Feeds the pet that is selected right now, not the pet the icon came from.
        NetMsg.Instance.SendFeedPet(_CurModleIndex, Icon.Index);
    }

    public void OnSendTouchPetMsg()
    {
        if (!VerfyTouch())
        {
            return;
        }
        // A touch request goes out only after the cooldown check passes.
        NetMsg.Instance.SendTouchPet(_CurModleIndex);
    }

    //Very
    private bool VeryfyFeed(int ItemIndex)
    {
        PetAttr petAttr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(_CurModleIndex);
        if (null == petAttr)
        {
            return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Pet5"), false, TipsType.None);
        }
        if (petAttr.Hungry >= 100)
        {
            return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Pet6"), false, TipsType.None);
        }
        CItem item = PlayerData.Instance.GetItemFromIndex(ItemIndex);
        if (null == item)
        {
            return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Pet7"), false, TipsType.None);
        }
        return true;
    }

    /// <summary>
    /// Rejects silently, with no tip. The comparison is inclusive, so a touch exactly PetTouchCd
    /// seconds after the last one is still refused.
    /// </summary>
    private bool VerfyTouch()
    {
        PetAttr petAttr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(_CurModleIndex);
        if (null == petAttr)
        {
            return false;
        }
        TimeSpan timeDiff = DateTimeHelper.Now - (petAttr.LastTouchTime);
        if (timeDiff.TotalSeconds <= CsharpSingleton<DataLoad>.Instance.enumValue("PetTouchCd"))
        {
            return false;
        }
        return true;
    }

    private bool VeryfyPetSeek()
    {
        if (CsharpSingleton<PetData>.Instance.GetOnArryPetNum() < 1)
        {
            return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Pet8"), false, TipsType.None);
        }
        if (CsharpSingleton<PetData>.Instance.SeekLeftTimes < 1)
        {
            return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Pet9"), false, TipsType.None);
        }
        return true;
    }

    //On Client Message--///
    private void OnMsgAckFeed(msgAckFeedPet msg)
    {
        if (null == msg)
        {
            return;
        }

        // Acknowledgements for a pet without a bar are ignored.
        UI_PetModelBar Bar = GetPetModelBar((int)msg.pet_index);
        if (null == Bar)
        {
            return;
        }
        // The bar is re-initialised from the updated pet data, and then the love and hunger gains
        // from the message float up.
        Bar.Init((int)msg.pet_index);
        Bar.Fllutt(msg.add_love, msg.add_hungry, 0, 0);

        // The food icons are rebuilt because the item count changed; the item list holds a fixed
        // achievement ID to refresh.
        InitFoodIcon();
        InitPetIcon();
        List<int> list = new List<int>();
        list.Add(20);
        CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(list);
    }

    private void OnMsgAckTouch(msgAckTouchPet msg)
    {
        if(null == msg)
        {
            return;
        }
        UI_PetModelBar Bar = GetPetModelBar((int)msg._pet_index);
        if (null == Bar)
        {
            return;
        }
        Bar.Init((int)msg._pet_index);
        int additionIndex = 0;
        // The first trigger entry's value1 is passed as the extra index for the float; without
        // triggers it is 0.
        if (msg.triggerInfo.Count >= 1 && null != msg.triggerInfo[0])
        {
            additionIndex = (int)msg.triggerInfo[0].value1;
        }
        Bar.Fllutt(msg.add_love, msg.add_hungry, msg.table_add_exp, additionIndex);
        InitPetIcon();
    }

    private void OnMsgAckUpDown(msgAckUpDownPet msg)
    {
        // InitModle resets the selection to index 0 and rebuilds every model, so no pet is marked
        // selected after this until it is clicked again.
        InitPetIcon();
        InitModle();
        _petInspector.RefreshPit();
    }

    /// <summary>
    /// A seek result rebuilds the whole screen through Init, including reselecting the default pet.
    /// </summary>
    private void OnAckSeekPet(msgAckSeekPet msg)
    {
        Init();
    }

    //On OnclickModel-----//
    private void OnClickPet(GameObject Go)
    {
        // The guide step ends on any click, even a click that hits no pet.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Pet", "Pet1");
        if (null == Go)
        {
            return;
        }
        foreach (KeyValuePair<int, GameObject> pair in _DicPetModels)
        {
            if (Go == pair.Value)
            {
                SelectPet(pair.Key);
            }
        }
    }

    private void OnMsgInitPet(msgAckInitPet msg)
    {
        Init();
    }

    /// <summary>
    /// Stores the index even if no model exists for it; then no marker is shown, and feed and touch
    /// requests still target that index.
    /// </summary>
    private void SelectPet(int petIndex)
    {
        GameObject go = GetModelFromIndex(petIndex);
        _CurModleIndex = petIndex;
        LoadPetModelSelectEffect(go);

        UI_PetModelBar Bar = GetPetModelBar(_CurModleIndex);
        if (null == Bar)
        {
            return;
        }

        Bar.PlayTapEmotion();
    }

    /// <summary>
    /// The marker, sound and touch effect play before OnSendTouchPetMsg checks the cooldown, so
    /// they still show when the request is refused.
    /// </summary>
    private void OnTouchPet(GameObject Go)
    {
        if (null == Go)
        {
            return;
        }
        foreach (KeyValuePair<int, GameObject> pair in _DicPetModels)
        {
            if (Go == pair.Value)
            {
                _CurModleIndex = pair.Key;
                LoadPetModelSelectEffect(Go);
                NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("aixin"));
                ShowTouchEffect(pair.Key, _TouchEffectGo);
                OnSendTouchPetMsg();
            }
        }
    }

    /// <summary>
    /// Creates the effect once per pet and parents it to the model at 2.5 times the model's x
    /// scale; a model at scale 0.8 gives an effect at 2.0. Later touches only toggle it off and on
    /// to restart it.
    /// </summary>
    private void ShowTouchEffect(int PetIndex, GameObject Effect)
    {
        if (null == Effect)
        {
            return;
        }

        GameObject TouchEffect = GetTouchEffectFromIndex(PetIndex);

        if (null == TouchEffect)
        {
            TouchEffect = Instantiate(Effect) as GameObject;
            if (null == TouchEffect)
            {
                return;
            }
            GameObject PetModel = GetModelFromIndex(PetIndex);
            if (null == PetModel)
            {
                return;
            }

            TouchEffect.transform.parent = PetModel.transform;
            TouchEffect.transform.localPosition = Vector3.zero;
            TouchEffect.transform.localScale = Vector3.one * (PetModel.transform.localScale.x*2.5f);
            TouchEffect.SetActiveEx(false);
            TouchEffect.SetActiveEx(true);
            ParticleSet.SetEffectSize(TouchEffect, 3.0f);
            ParticleSet.SetEffectLevel(TouchEffect, 300);

            _DicTouchEffect[PetIndex]=TouchEffect;
        }
        else
        {
            TouchEffect.SetActiveEx(false);
            TouchEffect.SetActiveEx(true);
        }
    }

    /// <summary>
    /// Only one marker exists at a time: the old one is destroyed and a new one is attached to the
    /// chosen model at its origin.
    /// </summary>
    private void LoadPetModelSelectEffect(GameObject PetGo)
    {
        if (null == PetGo)
        {
            return;
        }
        if (null == _PetEffectGo)
        {
            return;
        }

        if (null != _CurPetSeleEffect)
        {
            Destroy(_CurPetSeleEffect);
        }

        GameObject Eff = Instantiate(_PetEffectGo) as GameObject;

        Eff.transform.parent = PetGo.transform;
        Eff.transform.SetLocalPos(Vector3.zero);

        if (null != Eff)
        {
            _CurPetSeleEffect = Eff;
        }
    }

    private void LoadPetModelLevelUpEffect(GameObject PetGo)
    {
        if (null == PetGo)
        {
            return;
        }

        if (null == _LevelUpEffectGo)
        {
            return;
        }

        // Unlike the selection marker, no reference is kept, so several level-up effects can exist
        // on the same model.
        GameObject Eff = Instantiate(_LevelUpEffectGo) as GameObject;
        Eff.transform.parent = PetGo.transform;
        Eff.transform.SetLocalPos(Vector3.zero);

        Eff.SetActiveEx(true);
    }

    /// <summary>
    /// Sends the race info request twice, once with false and once with true, and stamps both of
    /// the handbook's send times with the current time.
    /// </summary>
    public void BtnRace()
    {
        NetMsg.Instance.SendmsgReqRaceInfo(false);
        NetMsg.Instance.SendmsgReqRaceInfo(true);
        CsharpSingleton<HandbookingerData>.Instance.m_TodayMsgSendTime = DateTimeHelper.Now;
        CsharpSingleton<HandbookingerData>.Instance.m_YesterdayMsgSendTime = DateTimeHelper.Now;
    }

    /// <summary>
    /// Called through HandbookingerData.OpenHanderBookingerUI, which OnEnable subscribes to.
    /// </summary>
    private void OpenHandbookIngerUI()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Handbookinger, null);
    }
}
