/*
 * Runs the guild pet screen. It shows each on-duty pet from PetData.m_UPPets in a slot with a
 * model, a head icon, a hunger and affection slider and a reward tip, and it also shows pets of
 * other guild members. Init binds each slot's widgets to a pet key through the m_Dic* maps, so the
 * award buttons and server replies find a slot by pet key. Update counts down to the next 0, 6, 12
 * or 18 o'clock and recounts rewards when the countdown reaches zero. Deploy, swap and recall go
 * through the inspector callback, a server request and AckUpDownGuildPet, which rebuilds the view;
 * reward claims go through ButtonAwardN and AckGetPetAward.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
public class UI_GuildPet : UIForm
{
    /// <summary>
    /// Two cameras given to each PetUIFix, so a UI widget can follow a point on a 3D model.
    /// </summary>
    [SerializeField]
    Camera _CameraUI;
    [SerializeField]
    Camera _CameraMain;

    [SerializeField]

    UILabel m_LabelTime;
    [SerializeField]

    GameObject m_SpriteTime;
    [SerializeField]

    UI_GuildPetRole m_PetRole;
    /// <summary>
    /// Slot lists for the on-duty pets. HideInfo and Init index them in step, so each list needs at
    /// least as many entries as m_lstSheepHeadIcon and as on-duty pets.
    /// </summary>
    [SerializeField]
    List<UI_PetHeadIcon> m_lstSheepHeadIcon = new List<UI_PetHeadIcon>();
    [SerializeField]
    List<GameObject> m_GobjAwardTip = new List<GameObject>();
    [SerializeField]
    List<GameObject> m_GobjSlider = new List<GameObject>();
    [SerializeField]
    List<UILabel> m_lstLabel = new List<UILabel>();
    [SerializeField]
    List<GameObject> m_lstPetRoot = new List<GameObject>();
    [SerializeField]
    List<GameObject> m_LockPet = new List<GameObject>();
    [SerializeField]
    GameObject m_MosterRoot;
    [SerializeField]
    List<GameObject> m_listOtherPetRoot = new List<GameObject>();
    [SerializeField]
    UILabel m_LblOtherPetName;

    [SerializeField]
    Pet_Inspector _petInspector;

    /// <summary>
    /// Pet key of the pet the inspector was opened for. It is 0 when the inspector was opened from
    /// Button0, which means no on-duty pet is swapped out.
    /// </summary>
    int _CurIndex = 0;
    /// <summary>
    /// Pet key of the last reward request. AckGetPetAward reads it because the reply does not say
    /// which pet it is for.
    /// </summary>
    int _AwardIndex = 0;
    /// <summary>
    /// Pet keys sent in the last deploy or recall request. AckUpDownGuildPet checks _UpPetIndex to
    /// tell a swap from a plain recall, and 0 means none.
    /// </summary>
    int _UpPetIndex = -1;
    int _DownPetIndex = -1;
    /// <summary>
    /// Time left until the next six-hour boundary, as computed each frame by Update.
    /// </summary>
    TimeSpan _AwardTime;

    /// <summary>
    /// Set when the fixed monster model exists, so Init creates it only once while pets are on duty
    /// and destroys it when none are left.
    /// </summary>
    bool isHaveMonster = false;
    GameObject m_MonsterGobj;


    List<GameObject> m_ListPetModel = new List<GameObject>();//这个是用来清理GO那的召唤兽的
    Dictionary<int, GameObject> m_DicGobjSlider = new Dictionary<int, GameObject>();//召唤兽领礼物那个显示的饥饿 亲密那个ui
    Dictionary<int, GameObject> m_DicAwardTip = new Dictionary<int, GameObject>();//召唤兽是否有礼物show
    Dictionary<int, GameObject> m_DicGobjModel = new Dictionary<int, GameObject>();//召唤兽模型
    Dictionary<int, UILabel> m_DicLabel = new Dictionary<int, UILabel>();//召唤兽是否有礼物数字params，用于booking是否该召唤兽的领取礼物
    Dictionary<int, UI_PetHeadIcon> m_DicHeadIcon = new Dictionary<int, UI_PetHeadIcon>();//召唤兽头像显示params，

    /// <summary>
    /// Subscribes in OnEnable and unsubscribes in OnDisable, so server replies only reach this
    /// screen while it is active.
    /// </summary>
    void OnEnable()
    {
        MessageDispatcher.msgAckUpDownGuildPet += AckUpDownGuildPet;
        MessageDispatcher.msgGetHuntRewardRes += AckGetPetAward;
    }
    void Start()
    {
        // Init must run before ShowPetNum, because HideInfo inside Init turns every lock object
        // off and ShowPetNum turns the allowed ones back on.
        Init();
        ShowPetNum();
        InitOtherPets();
        CsharpSingleton<PSMusicManager>.Instance.Play("nongchang");
    }
    void OnDisable()
    {
        MessageDispatcher.msgAckUpDownGuildPet -= AckUpDownGuildPet;
        MessageDispatcher.msgGetHuntRewardRes -= AckGetPetAward;
    }
    void Init()
    {
        // Starts at -1 and is raised before use, so the first pet in m_UPPets takes slot 0. For
        // example, with keys 5 then 9 in enumeration order, pet 5 gets slot 0 and pet 9 gets slot
        // 1.
        int count = -1;
        if (CsharpSingleton<PetData>.Instance.m_UPPets.Count > 0)
        {
            if (!isHaveMonster)
            {
                InitMonster();
                isHaveMonster = true;
            }
            HideInfo();
            // The maps are rebuilt on every Init because a deploy or recall can shift pets to
            // other slots.
            m_DicGobjSlider.Clear();
            m_DicAwardTip.Clear();
            m_DicLabel.Clear();
            m_DicHeadIcon.Clear();
            m_SpriteTime.SetActiveEx(true);
            foreach (var it in CsharpSingleton<PetData>.Instance.m_UPPets)
            {
                count++;

                // The maps must be filled before InitPet, because InitHungerAndLove reads them by
                // pet key.
                m_DicGobjSlider[it.Key] = m_GobjSlider[count];
                m_DicAwardTip[it.Key] = m_GobjAwardTip[count];
                m_DicLabel[it.Key] = m_lstLabel[count];
                m_DicHeadIcon[it.Key] = m_lstSheepHeadIcon[count];
                InitSheepIcon(count, it.Key);

                InitPet(it.Key, count);

            }

        }
        else
        {
            // With no pets on duty, the monster is destroyed and every slot widget is hidden.
            if (isHaveMonster)
            {
                //** 立即销毁召唤兽
                if (null != m_MonsterGobj)
                {
                    GameObject.Destroy(m_MonsterGobj);
                }
                isHaveMonster = false;
            }
            m_SpriteTime.SetActiveEx(false);
            HideInfo();

        }

    }

    /// <summary>
    /// Turns on one lock object per guild pet slot that the player's VIP level allows, starting
    /// from slot 0. If the VIP row is missing, the lock objects stay as HideInfo left them.
    /// </summary>
    void ShowPetNum()
    {
        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
        if (vip == null)
        {
            return;
        }
        for (int i = 0; i < vip.GuildPetNum; i++)
        {
            m_LockPet[i].SetActiveEx(true);

        }
    }

    /// <summary>
    /// Resets every slot. Each icon is cleared with Init(0) and hidden, and its tip and lock object
    /// at the same position are hidden too, so those lists are indexed by the icon count.
    /// </summary>
    void HideInfo()
    {
        for (int i = 0; i < m_GobjSlider.Count; i++)
        {
            m_GobjSlider[i].SetActiveEx(false);
        }
        for (int j = 0; j < m_lstSheepHeadIcon.Count; j++)
        {
            m_lstSheepHeadIcon[j].SetActiveEx(false);
            m_lstSheepHeadIcon[j].Init(0);
            m_GobjAwardTip[j].SetActiveEx(false);
            m_LockPet[j].SetActiveEx(false);

        }
    }



    /// <summary>
    /// Shows the slider for one pet, sets its reward count and pins the slider to the model's "Pet
    /// Point". The index is a pet key, not a slot number.
    /// </summary>
    void InitHungerAndLove(int index, GameObject go)
    {
        PetAttr attr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(index);
        if (attr == null)
        {
            return;
        }
        if (null == m_DicAwardTip[index])
        {
            return;
        }
        if (null == m_DicLabel[index])
        {
            return;
        }
        m_DicGobjSlider[index].SetActiveEx(true);
        int AwardNum = 0;
        // Rewards are counted in whole HuntCd intervals since 1970. guildable is the ceiling of
        // the current time divided by the interval, and count is the ceiling of the last reward
        // time divided by the interval.
        int time = CsharpSingleton<DataLoad>.Instance.enumValue("HuntCd");

        int count;
        int guildable;
        TimeSpan startTime = DateTimeHelper.Now - new DateTime(1970, 1, 1);
        TimeSpan feedTime = CsharpSingleton<PetData>.Instance.m_UPPets[index].RewardTime - new DateTime(1970, 1, 1);

        if ((int)startTime.TotalSeconds % time != 0)
            guildable = (int)startTime.TotalSeconds / time + 1;
        else
            guildable = (int)startTime.TotalSeconds / time;

        // For example, with a 100-second interval, a current time of 1050 s gives guildable 11 and
        // a reward time of 830 s gives count 9. That leaves 2 intervals, so the label shows "x2".
        if ((int)feedTime.TotalSeconds % time != 0)
            count = (int)feedTime.TotalSeconds / time + 1;
        else
        {
            count = (int)feedTime.TotalSeconds / time;
            // When the reward time falls exactly on an interval boundary, count is raised by one
            // more if that moment is at 0, 6, 12 or 18 hours. A claim made right at a boundary
            // then does not count that interval as unclaimed.
            if (feedTime.Hours == 6 || feedTime.Hours == 0 || feedTime.Hours == 12 || feedTime.Hours == 18)
                count = (int)feedTime.TotalSeconds / time + 1;
        }


        if (guildable - count > 0)
        {
            m_DicAwardTip[index].SetActiveEx(true);
            AwardNum = guildable - count;
            m_DicLabel[index].SetTextEx("x" + AwardNum.ToString());

            // Four or more unclaimed intervals are shown as "Max" and not as a number.
            if (guildable - count >= 4)
            {
                m_DicLabel[index].SetTextEx("Max");
            }
        }
        PetUIFix offset = m_DicGobjSlider[index].GetOrAddComponent<PetUIFix>();
        Transform tran = go.transform.GetAllChild("Pet Point");
        offset.Init(_CameraUI, _CameraMain, tran, 0f);


    }
    /// <summary>
    /// Recounts rewards for every on-duty pet using the same interval arithmetic as
    /// InitHungerAndLove. It only turns tips on and sets labels, so running it in several frames in
    /// a row gives the same result.
    /// </summary>
    void JudgeAward()
    {
        if (CsharpSingleton<PetData>.Instance.m_UPPets.Count > 0)
        {
            foreach (var it in CsharpSingleton<PetData>.Instance.m_UPPets)
            {
                int AwardNum = 0;
                int time = CsharpSingleton<DataLoad>.Instance.enumValue("HuntCd");



                int count;
                int guildable;
                TimeSpan startTime = DateTimeHelper.Now - new DateTime(1970, 1, 1);
                TimeSpan feedTime = it.Value.RewardTime - new DateTime(1970, 1, 1);

                if ((int)startTime.TotalSeconds % time != 0)
                    guildable = (int)startTime.TotalSeconds / time + 1;
                else
                    guildable = (int)startTime.TotalSeconds / time;

                if ((int)feedTime.TotalSeconds % time != 0)
                    count = (int)feedTime.TotalSeconds / time + 1;
                else
                {
                    count = (int)feedTime.TotalSeconds / time;
                    if (feedTime.Hours == 6 || feedTime.Hours == 0 || feedTime.Hours == 12 || feedTime.Hours == 18)
                        count = (int)feedTime.TotalSeconds / time + 1;
                }





                if (guildable - count > 0)
                {
                    m_DicAwardTip[it.Key].SetActiveEx(true);

                    AwardNum = guildable - count;
                    m_DicLabel[it.Key].SetTextEx("x" + AwardNum.ToString());
                    if (guildable - count >= 4)
                    {
                        m_DicLabel[it.Key].SetTextEx("Max");
                    }
                }

            }
        }
    }

    /// <summary>
    /// Creates the floating model for the pet with key index under the root at slot petrootindex,
    /// then starts its animation loop and its slider. If the slot is out of range or the pet or its
    /// model cannot be found, nothing is shown for it.
    /// </summary>
    void InitPet(int index, int petrootindex)                                            //初始话悬浮在空中的召唤兽
    {
        if (petrootindex<0 || petrootindex >= m_lstPetRoot.Count)
        {
            return;
        }
        PetAttr attr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(index);
        if (attr == null)
        {
            return;
        }
        Pet pet = CsharpSingleton<DataLoad>.Instance.GetPet(attr.PetId);
        if (pet == null)
        {
            return;
        }
        GameObject go = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(pet.Model);
        if (null == go)
        {
            return;
        }
        // The model is stored in two places. m_ListPetModel is used to destroy all models at once,
        // and m_DicGobjModel is used to destroy one model when that pet is recalled.
        m_ListPetModel.Add(go);
        m_DicGobjModel[index] = go;

        if (null == go)
        {
            return;
        }
        go.transform.localScale = new Vector3(pet.Scale, pet.Scale, pet.Scale);
        go.transform.parent = m_lstPetRoot[petrootindex].transform;
        go.transform.localPosition = new Vector3(0f, 0f, 0f);
        go.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);

        AddShadownQuad(go);
        StartCoroutine(PlayAttackAnim(go, 3f, 9f));
        InitHungerAndLove(index, go);



    }


    /// <summary>
    /// The fixed monster model sits under m_MosterRoot at twice its size and plays the same idle
    /// and attack loop as the pets.
    /// </summary>
    void InitMonster()//初始话固定的召唤兽
    {
        m_MonsterGobj = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel("TYshishigui");
        if (null == m_MonsterGobj)
        {
            return;
        }
        m_MonsterGobj.transform.parent = m_MosterRoot.transform;
        m_MonsterGobj.transform.localPosition = new Vector3(0f, 0f, 0f);
        m_MonsterGobj.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
        m_MonsterGobj.transform.localScale = new Vector3(2f, 2f, 2f);

        AddShadownQuad(m_MonsterGobj);
        StartCoroutine(PlayAttackAnim(m_MonsterGobj, 3f, 9f));

    }
    /// <summary>
    /// Attaches a shadow effect to the model that plays with no end time, sized to the model's Y
    /// scale, so a larger pet gets a larger shadow.
    /// </summary>
    void AddShadownQuad(GameObject go)
    {
        PSEffect effShadow = CsharpSingleton<PSEffectManager>.Instance.GetEffect("ShadowQuad", true);
        if (null != effShadow)
        {
            float scaleY = go.transform.localScale.y;
            effShadow.transform.SetLocalScale(scaleY);
            effShadow.Play(go.transform, go.transform, float.PositiveInfinity, 0.0f, go.transform);
        }
    }

    /// <summary>
    /// Plays Idle, waits a random time between minDelay and maxDelay, then plays PreAttack and
    /// Attack, each for its clip length, and then starts a fresh copy of itself. Unity's null check
    /// on the animator ends the loop once the model has been destroyed.
    /// </summary>
    IEnumerator PlayAttackAnim(GameObject go, float minDelay, float maxDelay)
    {
        if (null == go)
        {
            yield break;
        }
        PSRoleAnim roleAnim = go.GetComponentInChildren<PSRoleAnim>();
        if (null == roleAnim)
        {
            yield break;
        }
        roleAnim.Play("Idle");
        yield return new WaitForSeconds(UnityEngine.Random.Range(minDelay, maxDelay));
        if (null == roleAnim)
        {
            yield break;
        }
        roleAnim.Play("PreAttack");
        yield return new WaitForSeconds(roleAnim.GetAnimLength("PreAttack"));
        if (null == roleAnim)
        {
            yield break;
        }
        roleAnim.Play("Attack");
        yield return new WaitForSeconds(roleAnim.GetAnimLength("Attack"));
        StartCoroutine(PlayAttackAnim(go, minDelay, maxDelay));
    }
    /// <summary>
    /// The countdown targets the next 6:00, 12:00, 18:00 or the following midnight, whichever comes
    /// first. For example, at 13:20:05 it shows 04:39:55.
    /// </summary>
    void Update()
    {
        if (CsharpSingleton<PetData>.Instance.m_UPPets.Count > 0)
        {
            DateTime timeNow;
            if (DateTimeHelper.Now.Hour >= 0 && DateTimeHelper.Now.Hour < 6)
            {
                timeNow = new DateTime(DateTimeHelper.Now.Year, DateTimeHelper.Now.Month, DateTimeHelper.Now.Day, 6, 0, 0);
                _AwardTime = timeNow - DateTimeHelper.Now;
            }
            else if (DateTimeHelper.Now.Hour >= 6 && DateTimeHelper.Now.Hour < 12)
            {
                timeNow = new DateTime(DateTimeHelper.Now.Year, DateTimeHelper.Now.Month, DateTimeHelper.Now.Day, 12, 0, 0);
                _AwardTime = timeNow - DateTimeHelper.Now;
            }
            else if (DateTimeHelper.Now.Hour >= 12 && DateTimeHelper.Now.Hour < 18)
            {
                timeNow = new DateTime(DateTimeHelper.Now.Year, DateTimeHelper.Now.Month, DateTimeHelper.Now.Day, 18, 0, 0);
                _AwardTime = timeNow - DateTimeHelper.Now;

            }
            else if (DateTimeHelper.Now.Hour >= 18 && DateTimeHelper.Now.Hour < 24)
            {
                timeNow = new DateTime(DateTimeHelper.Now.Year, DateTimeHelper.Now.Month, DateTimeHelper.Now.Day, 0, 0, 0);
                timeNow += new TimeSpan(1, 0, 0, 0);
                _AwardTime = timeNow - DateTimeHelper.Now;
            }

            m_LabelTime.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}[-]", _AwardTime.Hours, _AwardTime.Minutes, _AwardTime.Seconds));

            // TotalSeconds is truncated, so this holds during the last second before a boundary.
            // JudgeAward can therefore run in several frames of that second.
            if ((int)_AwardTime.TotalSeconds == 0)
            {
                JudgeAward();
            }
        }

    }
    /// <summary>
    /// Finds the pet key bound to the first tip slot, stores it for the reply and asks the server
    /// for that pet's reward. If no pet is bound to the slot, no request is sent. ButtonAward2 and
    /// ButtonAward3 do the same for slots 1 and 2.
    /// </summary>
    public void ButtonAward1()
    {
        foreach (var it in m_DicAwardTip)
        {
            if (it.Value == m_GobjAwardTip[0])
            {
                _AwardIndex = it.Key;
                NetMsg.Instance.SendGuildPetReward(it.Key);
            }
        }

    }
    public void ButtonAward2()
    {
        foreach (var it in m_DicAwardTip)
        {
            if (it.Value == m_GobjAwardTip[1])
            {
                _AwardIndex = it.Key;
                NetMsg.Instance.SendGuildPetReward(it.Key);
            }
        }
    }
    public void ButtonAward3()
    {
        foreach (var it in m_DicAwardTip)
        {
            if (it.Value == m_GobjAwardTip[2])
            {
                _AwardIndex = it.Key;
                NetMsg.Instance.SendGuildPetReward(it.Key);
            }
        }
    }




    /// <summary>
    /// Shows the head icon at slot Headindex for the pet with key petIndex and routes clicks to
    /// HeadIconClick.
    /// </summary>
    void InitSheepIcon(int Headindex, int petIndex)                                                           //初始话上方难民icon
    {
        if (Headindex<0 || Headindex >= m_lstSheepHeadIcon.Count)
        {
            return;
        }
        if (Headindex >= m_lstSheepHeadIcon.Count)
        {
            return;
        }
        m_lstSheepHeadIcon[Headindex].SetActiveEx(true);
        m_lstSheepHeadIcon[Headindex].Init(petIndex);
        m_lstSheepHeadIcon[Headindex].DelegateClick = HeadIconClick;


    }
    /// <summary>
    /// Opens the inspector for a clicked on-duty pet, so it can be recalled or swapped. A pet whose
    /// key is nonzero and that PetData reports as on cooldown is refused with a tip.
    /// </summary>
    void HeadIconClick(UI_PetHeadIcon icon)
    {
        if (null == icon)
        {
            return;
        }
        if (CsharpSingleton<PetData>.Instance.IsGuildPetOnCD(icon.Index) && icon.Index != 0)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildPet1"), true, TipsType.None);
            return;
        }
        CsharpSingleton<GlobalSet>.Instance.HuntMark = true;
        _CurIndex = icon.Index;
        _petInspector.InitGuild(icon.Index, true);
        _petInspector.DelegateHunt = OnPetHuntOrRest;
        _petInspector.SetActiveEx(true);

    }


    /// <summary>
    /// When IsPetOnArray reports the pet, a tip is shown and the result of ShowTips is returned. In
    /// every other case the result is true.
    /// </summary>
    bool VeryFyHunt(int Index)
    {
        if (CsharpSingleton<PetData>.Instance.IsPetOnArray(Index))
        {
            return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildPet2"), false, TipsType.None);
        }
        return true;
    }
    bool IsHuntNotRest(int Index)
    {
        return CsharpSingleton<PetData>.Instance.IsPetOnHunt(Index);
    }
    /// <summary>
    /// A pet can only leave duty when two checks pass. First, its ArrayTime plus HuntCd must be in
    /// the past: with an ArrayTime of 10:00, a HuntCd of 3600 s and a current time of 10:20, the
    /// box shows 00:40:00 and the result is false. Second, less than one HuntCd may have passed
    /// since its RewardTime.
    /// </summary>
    bool VeryFyRest(int Index)
    {
        PetGuildData pet = CsharpSingleton<PetData>.Instance.GetGuildPetFromIndex(Index);
        if (pet == null)
        {
            return false;
        }
        TimeSpan cd = pet.ArrayTime - DateTimeHelper.Now + new TimeSpan(0, 0, 0, CsharpSingleton<DataLoad>.Instance.enumValue("HuntCd"));
        if ((int)cd.TotalSeconds > 0)
        {
            SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildPet3")
                + StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}", cd.Hours, cd.Minutes, cd.Seconds));
            return false;
        }
        if ((int)(DateTimeHelper.Now - pet.RewardTime).TotalSeconds >= CsharpSingleton<DataLoad>.Instance.enumValue("HuntCd"))
        {
            SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildPet4"));
            return false;
        }
        return true;
    }
    /// <summary>
    /// Callback from the inspector. A pet that is hunting is recalled at once with up 0. Any other
    /// pet is deployed after a yes/no box: it replaces _CurIndex when that key is nonzero and that
    /// pet may leave duty, and otherwise it fills a free slot with down 0.
    /// </summary>
    void OnPetHuntOrRest(int Index)
    {
        //发送 上阵(下阵)协议
        if (IsHuntNotRest(Index))//下阵
        {
            if (!VeryFyRest(Index))
            {
                return;
            }
            _UpPetIndex = 0;
            _DownPetIndex = Index;
            NetMsg.Instance.SendUpDownGuildPet(_DownPetIndex, _UpPetIndex);
        }
        else//上阵
        {
            if (!VeryFyHunt(Index))
            {
                return;
            }
            if (_CurIndex != 0)//换阵
            {
                if (!VeryFyRest(_CurIndex))
                {
                    return;
                }
                _DownPetIndex = _CurIndex;
            }
            else
            {
                _DownPetIndex = 0;
            }
            _UpPetIndex = Index;
            SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildPet5"), OnUpDownYseNo);
        }
    }
    /// <summary>
    /// Sends the deploy or swap that OnPetHuntOrRest prepared in _DownPetIndex and _UpPetIndex, and
    /// only when the player chose yes.
    /// </summary>
    void OnUpDownYseNo(bool value, object param)
    {
        if (value)
        {
            NetMsg.Instance.SendUpDownGuildPet(_DownPetIndex, _UpPetIndex);
        }
    }
    /// <summary>
    /// Destroys the pet and monster models, clears HuntMark, ends the guide step and returns to the
    /// city with the guild UI open.
    /// </summary>
    public void OnBtnReturn()
    {
        for (int i = 0; i < m_ListPetModel.Count; i++)
        {
            GameObject.Destroy(m_ListPetModel[i]);
        }
        GameObject.Destroy(m_MonsterGobj);

        CsharpSingleton<GlobalSet>.Instance.HuntMark = false;
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Guild", "PetClose");
        SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Guild);
    }

    public void OnBtnRole()
    {
        m_PetRole.InintTittle();
        // The configured text holds literal "\n" sequences, which are turned into real line breaks
        // here.
        m_PetRole.Init(CsharpSingleton<DataLoad>.Instance.enumText("HuntInfo").Replace("\\n", "\n"));
        m_PetRole.SetActiveEx(true);
    }
    /// <summary>
    /// Opens the inspector for deploying a pet without swapping one out, so _CurIndex is 0. It
    /// needs at least one pet that is not hunting.
    /// </summary>
    public void Button0()
    {
        if (CsharpSingleton<PetData>.Instance.PetNotOnHuntCount < 1)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildPet6"), true, TipsType.None);
            return;
        }
        CsharpSingleton<GlobalSet>.Instance.HuntMark = true;
        _CurIndex = 0;
        _petInspector.InitGuild(0, true);
        _petInspector.DelegateHunt = OnPetHuntOrRest;
        _petInspector.SetActiveEx(true);
    }
    /// <summary>
    /// 收到领取礼物有回复
    /// </summary>
    /// <param name="msg"></param>
    void AckGetPetAward(clientmsg.msgGetHuntRewardRes msg)
    {
        // Hides the tip of the pet that was last requested, shows the dropped items and money, and
        // then stores a new record for that pet with RewardTime set to now and its ArrayTime kept.
        // The reward count therefore starts again from the moment of the claim.
        if (m_DicAwardTip.ContainsKey(_AwardIndex))
        {
            m_DicAwardTip[_AwardIndex].SetActiveEx(false);
        }
        List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
        foreach (var it in msg.drop)
        {
            list.Add(new KeyValuePair<int, int>((int)it.id, (int)it.num));
        }
        SceneCommon.Instance.ShowReward(list, (int)msg.AddMoney, 0, 0, 0, 0);
        if (CsharpSingleton<PetData>.Instance.m_UPPets.ContainsKey(_AwardIndex))
        {
            PetGuildData data = new PetGuildData(_AwardIndex, DateTimeHelper.Now, CsharpSingleton<PetData>.Instance.m_UPPets[_AwardIndex].ArrayTime);
            CsharpSingleton<PetData>.Instance.m_UPPets[_AwardIndex] = data;
        }
        SetTrrigerAction(msg);
    }
    /// <summary>
    /// Shows a tip only when the reply carries trigger info and the first entry's value1 is above
    /// 0. That value is put into the tip text.
    /// </summary>
    void SetTrrigerAction(clientmsg.msgGetHuntRewardRes msg)
    {
        if (msg == null)
        {
            return;
        }
        if (msg.triggerInfo == null)
        {
            return;
        }
        if (msg.triggerInfo.Count < 1)
        {
            return;
        }
        int op = (int)msg.triggerInfo[0].value1;
        if (op > 0)
        {
            SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildPet7"), op), true, TipsType.None);
        }
    }

    /// <summary>
    /// For a recall or swap, the pet that left duty is removed from m_UPPets and its model, slider
    /// and icon are cleared. New pets are added only when _UpPetIndex is nonzero, which means the
    /// request was a swap. A reply with down 0 is a plain deploy.
    /// </summary>
    void AckUpDownGuildPet(clientmsg.msgAckUpDownGuildPet msg)
    {
        if (msg.down_pet_index != 0)
        {
            if (CsharpSingleton<PetData>.Instance.m_UPPets.ContainsKey((int)msg.down_pet_index))
            {
                CsharpSingleton<PetData>.Instance.m_UPPets.Remove((int)msg.down_pet_index);
            }
            if (m_DicGobjModel.ContainsKey((int)msg.down_pet_index) && null != m_DicGobjModel[(int)msg.down_pet_index])
            {
                GameObject.Destroy(m_DicGobjModel[(int)msg.down_pet_index]);
                m_DicGobjModel.Remove((int)msg.down_pet_index);
            }
            if (m_DicGobjSlider.ContainsKey((int)msg.down_pet_index) && null != m_DicGobjSlider[(int)msg.down_pet_index])
            {
                m_DicGobjSlider[(int)msg.down_pet_index].SetActiveEx(false);
            }
            if (m_DicHeadIcon.ContainsKey((int)msg.down_pet_index) && null != m_DicHeadIcon[(int)msg.down_pet_index])
            {
                m_DicHeadIcon[(int)msg.down_pet_index].SetActiveEx(false);
            }
            if (_UpPetIndex != 0)
            {
                foreach (var it in msg.up_pet)
                {
                    // Server timestamps are turned into local DateTimes, so the reward interval
                    // arithmetic and VeryFyRest work on the same clock as DateTimeHelper.Now.
                    PetGuildData data = new PetGuildData((int)it.pet_index, DateTimeHelper.FromTimestamp(it.hunt_reward_time), DateTimeHelper.FromTimestamp(it.up_time));
                    CsharpSingleton<PetData>.Instance.m_UPPets[(int)it.pet_index] = data;
                }

                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildPet8"), true, TipsType.None);
                _petInspector.Close();
            }
            _petInspector.RefreshGuild();
        }
        else
        {
            foreach (var it in msg.up_pet)
            {
                PetGuildData data = new PetGuildData((int)it.pet_index, DateTimeHelper.FromTimestamp(it.hunt_reward_time), DateTimeHelper.FromTimestamp(it.up_time));
                CsharpSingleton<PetData>.Instance.m_UPPets[(int)it.pet_index] = data;
            }

            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildPet8"), true, TipsType.None);
            _petInspector.Close();
        }
        // After any change, every icon is hidden and every model is destroyed, and then Init and
        // ShowPetNum rebuild the slots from the updated m_UPPets. _CurIndex then points at the pet
        // just deployed, or at 0 after a recall.
        for (int i = 0; i < m_lstSheepHeadIcon.Count; i++)
        {
            m_lstSheepHeadIcon[i].SetActiveEx(false);
        }
        for (int i = 0; i < m_ListPetModel.Count; i++)
        {
            GameObject.Destroy(m_ListPetModel[i]);
        }
        Init();
        ShowPetNum();
        _CurIndex = _UpPetIndex;
    }

    void OnBtnDownIcon(UI_PetHeadIcon Icon)
    {

    }



    /// <summary>
    /// Places other guild members' pets under m_listOtherPetRoot. Members with the player's own
    /// name or with no pet list are skipped, and each remaining member is shown by their highest
    /// pet id.
    /// </summary>
    void InitOtherPets()
    {
        int row = m_listOtherPetRoot.Count;

        Dictionary<string, int> dictOtherPet = new Dictionary<string, int>();
        foreach (var item in CsharpSingleton<GuildData>.Instance.MemberList)
        {
            if (item.Value == null)
            {
                continue;
            }
            if (item.Value.Name.Equals(PlayerData.Instance.Name))
            {
                continue;
            }

            if (item.Value.PetIds == null) continue;

            string name = item.Value.Name;
            foreach (var petId in item.Value.PetIds)
            {
                if (dictOtherPet.ContainsKey(name))
                {
                    if (petId > dictOtherPet[name])
                    {
                        dictOtherPet[name] = petId;
                    }
                }
                else
                {
                    dictOtherPet[name] = petId;
                }
            }
        }

        List<OtherPetInfo> listOtherPet = new List<OtherPetInfo>(dictOtherPet.Count);
        foreach (var item in dictOtherPet)
        {
            listOtherPet.Add(new OtherPetInfo(item.Value, item.Key));
        }

        // nItem is the smaller of the number of roots and the number of members. For example, 3
        // roots and 5 members give 3.
        int nItem = Mathf.Min(row, listOtherPet.Count);

        HashSet<int> setIndex = new HashSet<int>();
        // Random draws go into a set until it holds nItem values. Every draw is below nItem, so
        // the set ends up holding exactly 0 to nItem-1, in the set's own enumeration order.
        while (setIndex.Count < nItem)
        {
            setIndex.Add(UnityEngine.Random.Range(0, nItem));
        }

        List<OtherPetInfo> listFinal = new List<OtherPetInfo>();
        foreach (var index in setIndex)
        {
            listFinal.Add(listOtherPet[index]);
        }

        // i is raised only after a pet is fully placed. When a model fails to load, or a root has
        // no PSSceneNpc, the next entry reuses the same root.
        int i = 0;
        foreach (var item in listFinal)
        {
            GameObject model = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(item.prefabName);
            if (null == model)
            {
                continue;
            }

            item.tran = m_listOtherPetRoot[i].transform;
            // Each member's name label is a copy of the template label under the same parent.
            // PetUIFix keeps the copy over the root's "Pet head Point", offset by the pet's scale.
            item.lblName = Instantiate(m_LblOtherPetName) as UILabel;
            item.lblName.transform.parent = m_LblOtherPetName.transform.parent;
            item.lblName.transform.localScale = Vector3.one;
            item.lblName.transform.localPosition = Vector3.zero;

            item.lblName.SetActiveEx(true);
            item.lblName.SetTextEx(item.ownerName);

            PSSceneNpc sceneNpc = m_listOtherPetRoot[i].GetComponent<PSSceneNpc>();
            //** 解决模型重合的问题;
            if (null == sceneNpc)
            {
                continue;
            }
            sceneNpc.ResetPara(true, item.prefabName, 2.0f);
            sceneNpc.SetModel(model, item.scale);

            sceneNpc.Play();

            PetUIFix offset = item.lblName.gameObject.GetOrAddComponent<PetUIFix>();
            Transform tran = item.tran.GetAllChild("Pet head Point");
            offset.Init(_CameraUI, _CameraMain, tran, item.scale);
            i++;
        }
    }
    /// <summary>
    /// Display data for one other member's pet. The constructor copies name, model and scale from
    /// the pet config. If the id has no config entry, prefabName stays empty and scale stays 0.
    /// </summary>
    class OtherPetInfo
    {
        public int id;
        public string name = string.Empty;
        public string ownerName = string.Empty;
        public string prefabName = string.Empty;
        public UILabel lblName;
        public Transform tran;
        public float scale;
        public OtherPetInfo(int id, string ownerName)
        {
            this.id = id;
            this.ownerName = ownerName;

            Pet pet = CsharpSingleton<DataLoad>.Instance.GetPet(id);
            if (pet != null)
            {
                name = pet.Name;
                prefabName = pet.Model;
                scale = pet.Scale;
            }
        }
    }

}
