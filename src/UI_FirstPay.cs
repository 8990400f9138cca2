/*
 * Drives the first-payment reward panel. Start hides the reward slots, reads the first-pay award
 * to fill them and pick out the hero item, and chooses the pay or claim button. It then builds the
 * hero's icons, text and 3D model, and caches the event id and award index. A claim sends a
 * request with those cached values. The acknowledgement is acted on only when its award id matches
 * the cached index: the award is then marked as claimed and its rewards shown, with any hero shown
 * after a delay.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using clientmsg;

public class UI_FirstPay : UIForm
{
    [SerializeField]
    private ItemIcon Hero;

    [SerializeField]
    private ItemIcon Award1;

    [SerializeField]
    private ItemIcon Award2;

    [SerializeField]
    private ItemIcon Award3;

    [SerializeField]
    private ItemIcon Award4;

    [SerializeField]
    private GameObject m_PayButton;

    [SerializeField]
    private GameObject m_AwardButton;

    [SerializeField]
    private GameObject m_Gobj;

    [SerializeField]
    private GameObject m_Player;

    [SerializeField]
    Transform _parent;

    [SerializeField]
    private UITexture m_TextureBG;

    [SerializeField]
    private UITexture m_TextureLihui;

    [SerializeField]
    private GameObject m_Avator;

    [SerializeField]
    private List<ItemIcon> m_lstAward;

    [SerializeField]
    private SkillIcon m_lstSkillIcon1;

    [SerializeField]
    private SkillIcon m_lstSkillIcon2;

    [SerializeField]
    private SkillIcon m_lstSkillIcon3;

    [SerializeField]
    private SkillIcon m_lstSkillIcon4;

    [SerializeField]
    private UILabel m_LabelDes;

    /// <summary>
    /// Animation of the current model, set by LoadPlayer. RandomPlaySkill does nothing while it is
    /// null.
    /// </summary>
    private PSRoleAnim _curRoleAnim;

    /// <summary>
    /// Index and ID are cached at the end of Start from ActivityData's first-pay values, then used
    /// for claims and to filter acknowledgements.
    /// </summary>
    int Index = 0;

    int ID = 0;

    /// <summary>
    /// Set by InintItem to true when the award lets the player pick one item. This turns on icon
    /// clicks and a selection check when claiming.
    /// </summary>
    bool choose = false;

    /// <summary>
    /// Item id of the hero found among the award drops, or 0 if there is none. LoadPlayer resolves
    /// it to a job.
    /// </summary>
    int JobID = 0;

    /// <summary>
    /// The one icon currently picked while choose is true.
    /// </summary>
    private ItemIcon TheLastSelectIcon = null;

    void OnEnable()
    {
        MessageDispatcher.msgAckGetEventAward += OnMsgAckActivityAward;
    }

    void OnDisable()
    {
        MessageDispatcher.msgAckGetEventAward -= OnMsgAckActivityAward;
    }

    void Start()
    {
        for (int i = 0; i < m_lstAward.Count; i++)
        {
            m_lstAward[i].SetActiveEx(false);
        }
		
        // Order matters: InintItem sets JobID and choose before LoadPlayer reads them. Index and
        // ID are read only at the end, so no earlier step in Start may depend on them.
        OnSelect(null);
        InintItem();
        Showbutton();
        LoadPlayer();
        LoadRightRole();
        m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("gh-fbbg"));
        Index = CsharpSingleton<ActivityData>.Instance.FirstPayIndex;
        ID = CsharpSingleton<ActivityData>.Instance.FirstPayEventID;
    }
    void OnDestory()
    {
        CsharpSingleton<PSEffectManager>.Instance.DestroyAllEffect();
        PSAudioController.UnLoadAllAudio();
    }

    public void Showbutton()
    {
        // Buttons change only when the first-pay event exists. Paid and unclaimed shows the claim
        // button, and unpaid shows the pay button. Paid and already claimed leaves both buttons as
        // they were.
        if (CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(CsharpSingleton<ActivityData>.Instance.FirstPayEventID))
        {
            if (!CsharpSingleton<ActivityData>.Instance.BoolAlreadyAward(CsharpSingleton<ActivityData>.Instance.FirstPayEventID, CsharpSingleton<ActivityData>.Instance.FirstPayIndex) && PlayerData.Instance._Pay != Pay.None)
            {
                m_AwardButton.SetActiveEx(true);
                m_PayButton.SetActiveEx(false);
            }
            else if (PlayerData.Instance._Pay == Pay.None)
            {
                m_PayButton.SetActiveEx(true);
                m_AwardButton.SetActiveEx(false);
            }
        }
    }
    private void InintItem()
    {
        for (int i = 0; i < m_lstAward.Count; i++)
        {
            m_lstAward[i].SetActiveEx(false);
        }
        EventAward Award = CsharpSingleton<ActivityData>.Instance.GetActivityAwardFromIndex(CsharpSingleton<ActivityData>.Instance.FirstPayEventID, CsharpSingleton<ActivityData>.Instance.FirstPayIndex);
        if (null == Award)
        {
            return;
        }

        choose = Award.awardItem.choose;
        List<KeyValuePair<int, int>> ListItem = new List<KeyValuePair<int, int>>();
        // Non-hero drops go to the slots. A hero drop gets no slot and is stored in JobID instead,
        // and with several heroes the last one wins.
        for (int i = 0; i < Award.awardItem.drop.Count; i++)
        {
            var item = CsharpSingleton<DataLoad>.Instance.GetItemData((int)Award.awardItem.drop[i].id);
            if (item.Kind != ItemType.Hero)
            {
                ListItem.Add(new KeyValuePair<int, int>((int)Award.awardItem.drop[i].id, (int)Award.awardItem.drop[i].num));
            }
            else
            {
                JobID = (int)Award.awardItem.drop[i].id;
            }
        }

        for (int i = 0; i < ListItem.Count; i++)
        {
            // Slots are filled only when every item fits, so 5 items and 4 slots show none.
            if (ListItem.Count <= m_lstAward.Count)
            {
                m_lstAward[i].SetActiveEx(true);
                m_lstAward[i].Init(ListItem[i].Key, ListItem[i].Value);
                if (choose)
                {
                    // Click handlers are attached only for choose awards, so only those awards let
                    // the player pick an icon here.
                    m_lstAward[i].DelegateClick = IconClick;
                }
            }
        }
    }

    public override void OnShowForm(object exData)
    {
        base.OnShowForm(exData);

    }

    void LoadPlayer()
    {
        ItemData itemdata = CsharpSingleton<DataLoad>.Instance.GetItemData(JobID);
        if (null == itemdata)
        {
            return;
        }
        Hero.Init(itemdata.ItemId);

        // The hero item's ComposeTarget is the job id. A missing item or job stops here and leaves
        // the icons, text and model unset.
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob(itemdata.ComposeTarget);
        if (job == null)
            return;
        m_lstSkillIcon1.InitProfession(job.TalentID1, 0, 1);
        m_lstSkillIcon2.InitProfession(job.TalentID2, 0, 1);
        m_lstSkillIcon3.InitProfession(job.TalentID3, 0, 1);
        m_lstSkillIcon4.InitProfession(job.UltraSkill, 0, 1);
        // Escaped \n sequences in the description become real line breaks.
        m_LabelDes.SetTextEx(job.Description.Replace("\\n", "\n"));
        //背景立绘
        m_TextureLihui.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture(job.UltraDrawing));

        // GetComponentsInChildren includes m_Avator's own transform, so that one is skipped by
        // name and only its descendants are destroyed before the new model is added.
        List<Transform> needRemoved = new List<Transform>();
        needRemoved.AddRange(m_Avator.transform.GetComponentsInChildren<Transform>());
        foreach (Transform child in needRemoved)
        {
            if (child.name != m_Avator.name)
            {
                GameObject.Destroy(child.gameObject);
            }
        }

        GameObject goMode = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(job.Model);
        goMode.transform.parent = m_Avator.transform;
        // The model is offset and turned 90 degrees about Y inside the avatar parent. Its
        // PSRoleAnim is then kept for RandomPlaySkill.
        goMode.transform.localPosition = new Vector3(4.5f, 0.0f, 0);
        goMode.transform.Rotate(new Vector3(0, -90, 0));
        _curRoleAnim = goMode.GetComponentInChildren<PSRoleAnim>();
        CsharpSingleton<PSVoiceManager>.Instance.PlayVoice(goMode.transform, job.Model, VoiceType.Born);
    }

    void LoadRightRole()
    {
    }

    public void RandomPlaySkill()
    {
        if (null == _curRoleAnim)
        {
            return;
        }

        // The int overload of Range excludes the upper bound, so action is 0 or 1. Each branch
        // plays an attack or a skill sequence, queued back to Idle.
        int action = UnityEngine.Random.Range(0, 2);
        switch (action)
        {
            case 0:
                {
                    _curRoleAnim.Play("PreAttack");
                    _curRoleAnim.PlayQueued("Attack");
                    _curRoleAnim.PlayQueued("Idle");
                }
                break;
            case 1:
                {
                    _curRoleAnim.Play("PreSkill");
                    _curRoleAnim.PlayQueued("Skill");
                    _curRoleAnim.PlayQueued("Idle");
                }
                break;
        }
    }

    /// <summary>
    /// Clears focus on the four fixed award icons, then focuses the given one. Start passes null to
    /// clear them all.
    /// </summary>
    void OnSelect(ItemIcon icon)
    {
        Award1.SetForcus(false);
        Award2.SetForcus(false);
        Award3.SetForcus(false);
        Award4.SetForcus(false);

        if (null != icon)
        {
            icon.SetForcus(true);
        }
    }

    public void IconClick(ItemIcon icon)
    {
        if (icon == null)
        {
            return;
        }
        // Keeps one focused icon: a new icon takes focus from the previous one, and tapping the
        // same icon again leaves it selected.
        if (null == TheLastSelectIcon)
        {
            TheLastSelectIcon = icon;
            icon.SetForcus(true);
        }
        else if (TheLastSelectIcon != icon)
        {
            icon.SetForcus(true);
            TheLastSelectIcon.SetForcus(false);
            TheLastSelectIcon = icon;
        }
    }

    public void CloseBtnClick()
    {
        // Closes the award UI and destroys the shared parent object.
        CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_FirstPayAward);
        Destroy(_parent.gameObject);
    }

    public void OnBtnAward()
    {
        // An award already claimed shows a tip, and an unpaid player gets no response. A choose
        // award shows a tip until an icon is picked, then sends that icon's ItemId. Other awards
        // send 0.
        if (CsharpSingleton<ActivityData>.Instance.BoolAlreadyAward(ID, Index))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FirstPay1"));
            return;
        }
        if (PlayerData.Instance._Pay != Pay.None)
        {
            if (choose)
            {
                if (null == TheLastSelectIcon)
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityTimerBox3"));
                }
                else
                {
                    NetMsg.Instance.SendReqGetEventAward(ID, Index, TheLastSelectIcon.ItemId);
                }
            }
            else
            {
                NetMsg.Instance.SendReqGetEventAward(ID, Index, 0);
            }
        }
    }

    public void OnBtnPay()
    {
        // Opening the pay UI replaces this panel: the parent is destroyed, this form is closed,
        // and GlobalSet's ShowUIFirstPayAward is set to true.
        SceneCommon.Instance.OpenUI(UIFlag.UI_Pay);
        Destroy(_parent.gameObject);
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
        CsharpSingleton<GlobalSet>.Instance.ShowUIFirstPayAward = true;
    }
    void OnMsgAckActivityAward(msgAckGetEventAward msg)
    {
        msgAck((int)msg.eventID, (int)msg.awardID, (int)msg.chooseItemID);
    }

    void msgAck(int EventID, int AwardID, int ChooseID)
    {
        List<KeyValuePair<int, int>> lstShow = new List<KeyValuePair<int, int>>();
        List<KeyValuePair<int, int>> lstHero = new List<KeyValuePair<int, int>>();
        // Only an acknowledgement for the cached Index is handled. The matching player award entry
        // is marked as got before the award is checked, so a missing award still records the
        // claim.
        if (AwardID == Index)
        {
            EventAward Award = CsharpSingleton<ActivityData>.Instance.GetActivityAwardFromIndex(EventID, AwardID);
            if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey(EventID))
            {
                for (int i = 0; i < CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[EventID].awardData.Count; i++)
                {
                    if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[EventID].awardData[i].ID == AwardID)
                    {
                        CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[EventID].awardData[i].get = true;
                    }
                }
            }
            if (Award == null)
            {
                return;
            }

            // For choose awards, only the drop matching ChooseID is shown; otherwise every drop
            // is. Heroes go to lstHero and everything else to lstShow.
            if (Award.awardItem.choose)
            {
                foreach (DropItemInfo item in Award.awardItem.drop)
                {
                    ItemData itemdata = CsharpSingleton<DataLoad>.Instance.GetItemData((int)item.id);
                    if (item.id == ChooseID)
                    {
                        if (itemdata.Kind == ItemType.Hero)
                        {
                            lstHero.Add(new KeyValuePair<int, int>((int)item.id, (int)item.num));
                        }
                        else
                        {
                            lstShow.Add(new KeyValuePair<int, int>((int)item.id, (int)item.num));
                        }
                    }
                }
            }
            else
            {
                foreach (DropItemInfo item in Award.awardItem.drop)
                {
                    ItemData itemdata = CsharpSingleton<DataLoad>.Instance.GetItemData((int)item.id);
                    if (itemdata.Kind == ItemType.Hero)
                    {
                        lstHero.Add(new KeyValuePair<int, int>((int)item.id, (int)item.num));
                    }
                    else
                    {
                        lstShow.Add(new KeyValuePair<int, int>((int)item.id, (int)item.num));
                    }
                }
            }
            // Each call takes lstShow by ref, so ShowReward gets the list as the helper leaves it,
            // together with the five amounts.
            int tempGold = ItemHelper.GetActivityResource(1, ref lstShow);
            int tempTicket = ItemHelper.GetActivityResource(5, ref lstShow);
            int tempEngyct = ItemHelper.GetActivityResource(3, ref lstShow);
            int tempRedGEM = ItemHelper.GetActivityResource(4, ref lstShow);
            int tempExp = ItemHelper.GetActivityResource(2, ref lstShow);

            SceneCommon.Instance.ShowReward(lstShow, tempGold,tempTicket,tempEngyct,tempRedGEM,tempExp);

            if (lstHero.Count > 0)
            {
                // Heroes wait 0.2 seconds per shown item, so 3 items give 0.6 seconds.
                StartCoroutine(ShowHero(lstShow.Count * 0.2f, lstHero));
            }
        }
    }

    IEnumerator ShowHero(float time,List<KeyValuePair<int, int>> listHero)
    {
        yield return new WaitForSeconds(time);

        for (int i = 0; i < listHero.Count; i++)
        {
            // Each hero item resolves through ComposeTarget to a job, and any item or job not
            // found is skipped.
            ItemData itemdata = CsharpSingleton<DataLoad>.Instance.GetItemData(listHero[i].Key);
            if (itemdata == null)
            {
                continue;
            }
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(itemdata.ComposeTarget);
            if (job == null)
            {
                continue;
            }
            SceneCommon.Instance.ShowHero(job.Profession);
        }
    }
}
