/*
 * Shows one profession slot in a job-selection panel: its 3D model, skill icons, description and a
 * single action button. Init takes a job id and unlock level, resets the effects and button,
 * rebuilds the model and fills the skill icons from the player's hero for that job, or from an
 * empty CHero when there is none. SetButton picks the button state: locked, already unlocked, base
 * job with a soul cost, or advanced job gated on hero level. Clicks end the SwitchJob guide steps,
 * run a verify method, confirm in a yes/no box and send the unlock or change-job request.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_ProfessionNode : MonoBehaviour {
    public Transform _AvtarParent;
    public SkillIcon _Skill1;
    public SkillIcon _Skill2;
    public SkillIcon _Skill3;
    public SkillIcon _UltraSkill;
    public SkillIcon _BornSkill;
    public UIButton _Button;
    public UILabel _Btnlabel;
    public UISprite _SpriteLogo;
    public UITexture _SpriteSoulSavelation;
    public UILabel _labelSoulSavelationNum;
    public GameObject _EffectzhuanzhiNormal;
    public GameObject _EffectzhuanzhiCur1;
    public GameObject _EffectzhuanzhiSuc;
    public GameObject _EffectButton;
    public UISprite _SpriteLock;
    public UILabel _LabelDes;
    public UITexture _TextureAvtar;
    public delegate void VoidHandler();
    GameObject _Avtar;
    /// <summary>
    /// Invoked by VerifyAdvanceJob only when it is showing tips and the first hero of the job's
    /// type is below _UnLockLv.
    /// </summary>
    public VoidHandler DelegateLevelLack;
    int _JobId;
    int _UnLockLv;
    int _ProIndex;

    /// <summary>
    /// Hides the success effect so it does not still be showing when the node is enabled again.
    /// </summary>
    void OnDisable() {
        _EffectzhuanzhiSuc.SetActive(false);
    }

    public int ProIndex {
        get { return _ProIndex; }
    }

    /// <summary>
    /// SetButton runs before the job lookup, so a missing job still gets the locked button before
    /// SetLockNode hides the skills.
    /// </summary>
    public void Init(int JobId = 0, int UnLockLv = 0) 
    {
        _JobId = JobId;
        _UnLockLv = UnLockLv;
        _EffectzhuanzhiCur1.SetActiveEx(false);
        _EffectzhuanzhiNormal.SetActiveEx(true);
        _EffectzhuanzhiSuc.SetActive(false);
        _Button.SetActiveEx(true);
        _EffectButton.SetActiveEx(false);
        SetButton();
        DestroyModel();
        Job job = DataLoad.Instance.GetJob(JobId);
        if( job == null ) {
            SetLockNode();
            return;
        }
        _ProIndex = job.ProIndex;
        // The model is tinted gray unless MasterList has a key equal to the negated ProIndex; for
        // example, ProIndex 3 looks up key -3.
        if (!PlayerData.Instance.MasterList.ContainsKey(-job.ProIndex)) GetAvtar(job.Model, false, false);
        else GetAvtar(job.Model, false, true);

        // Set to 1 only when a hero is found for this job, and passed to the born skill icon as
        // its second argument.
        int heroType = 0;

        CHero hero = PlayerData.Instance.GetMasterFromProfession(JobId, PlayerData.Instance.PvEArray);

        if (hero == null)
            hero = new CHero();
        else
            heroType = 1;

        // These clamped attribute values are passed to the icons only for skills the hero owns;
        // unowned skills get level 0 and 0 here.
        int LearnSkillLevel = (int)hero.heroAttribute.GetClampValue(AttrType.LearnSkillLv);
        int SwitchSKillLevel = (int)hero.heroAttribute.GetClampValue(AttrType.SwitchSkillLv);

        if(hero.SkillDict.ContainsKey(job.TalentID1)) {
            _Skill1.InitProfession(job.TalentID1, (int)hero.SkillDict[job.TalentID1], 1,LearnSkillLevel);
        } else {
            _Skill1.InitProfession(job.TalentID1, 0, 1, 0);
        }

        if (hero.SkillDict.ContainsKey(job.TalentID2)) {
            _Skill2.InitProfession(job.TalentID2, (int)hero.SkillDict[job.TalentID2], 1,LearnSkillLevel);
        } else {
            _Skill2.InitProfession(job.TalentID2, 0, 1, 0);
        }

        if (hero.SkillDict.ContainsKey(job.TalentID3)) {
            _Skill3.InitProfession(job.TalentID3, (int)hero.SkillDict[job.TalentID3], 1,LearnSkillLevel);
        } else {
            _Skill3.InitProfession(job.TalentID3, 0, 1, 0);
        }

        if (hero.SkillDict.ContainsKey(job.UltraSkill)) {
            _UltraSkill.InitProfession(job.UltraSkill, (int)hero.SkillDict[job.UltraSkill], 1,LearnSkillLevel);
        } else {
            _UltraSkill.InitProfession(job.UltraSkill, 0, 1, 0);
        }

        _BornSkill.InitProfession(job.BornSkill, heroType, 1, SwitchSKillLevel);

        _Skill1.gameObject.SetActive(true);
        _Skill2.SetActiveEx(true);
        _Skill3.SetActiveEx(true);
        _UltraSkill.SetActiveEx(true);
        _BornSkill.SetActiveEx(true);
        // Turns literal backslash-n pairs from the job data into real line breaks; the label stays
        // hidden until OnPress shows it.
        _LabelDes.SetTextEx(job.Description.Replace( "\\n", "\n"));
        _LabelDes.SetActiveEx(false);
    }

    /// <summary>
    /// The description is shown only while the node is held down.
    /// </summary>
    public void OnPress(bool value) {
        _LabelDes.SetActiveEx(value);
    }

    void SetLockNode() {
        _Skill1.gameObject.SetActive(false);
        _Skill2.SetActiveEx(false);
        _Skill3.SetActiveEx(false);
        _UltraSkill.SetActiveEx(false);
        _BornSkill.SetActiveEx(false);
        _LabelDes.SetTextEx(string.Empty);
    }
    
    void OnBtnChangeJob(GameObject go) 
    {
        // 指导引用
        GuideAgent.Instance.EndGuide("SwitchJob", "JobLeft");
        GuideAgent.Instance.EndGuide("SwitchJob", "JobMiddle");
        GuideAgent.Instance.EndGuide("SwitchJob", "JobRight");

        NetMsg.Instance.SendChangeJob(_JobId);
        // Clearing the handler stops a second change request from this button until SetButton
        // assigns a handler again.
        UIEventListener.Get(_Button.gameObject).onClick = null;
    }

    void OnBtnUnLockBaseJob(GameObject go)
    {
        // 指导引用
        GuideAgent.Instance.EndGuide("SwitchJob", "JobLeft");
        GuideAgent.Instance.EndGuide("SwitchJob", "JobMiddle");
        GuideAgent.Instance.EndGuide("SwitchJob", "JobRight");

        if (VerifyBaseJob()) {
            SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("UI_Profession4"), OnUnLockJobYesNo);
        }
    }

    /// <summary>
    /// Shared by the base and advanced unlock paths; it sends only when the player answers yes,
    /// using the ProIndex stored by Init.
    /// </summary>
    void OnUnLockJobYesNo(bool value, object param) {
        if (value) {
            NetMsg.Instance.SendUnLockJob(_ProIndex);
        }
    }

    void OnBtnUnLockJob(GameObject go)
    {
        // 指导引用
        GuideAgent.Instance.EndGuide("SwitchJob", "JobLeft");
        GuideAgent.Instance.EndGuide("SwitchJob", "JobMiddle");
        GuideAgent.Instance.EndGuide("SwitchJob", "JobRight");

        if (VerifyAdvanceJob()) {
            SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("UI_Profession5"), OnUnLockJobYesNo);
        }
    }

    /// <summary>
    /// With ShowTip false this only checks and shows nothing, which lets SetButton use it to decide
    /// whether the button effect glows.
    /// </summary>
    bool VerifyBaseJob( bool ShowTip = true)
    {
        int MinLevel =  DataLoad.Instance.enumValue("SwitchjobLevel");
        if (PlayerData.Instance.Level < MinLevel) {
            if (ShowTip)
                SceneCommon.Instance.ShowTips(DataLoad.Instance.enumText("SwitchjobLevel"), true);
            return false;
        }
        Job job = DataLoad.Instance.GetJob(_JobId);
        if ( job == null)
            return false;
        CItem item = PlayerData.Instance.GetItemFromID(52);
        if (item != null) {
            // Passes only when the count of item 52 reaches the job's SoulNum; for example, with
            // SoulNum 30 and 12 held, the dialog lists item 52 with a count of 12.
            if ((int)item.ItemNum >= job.SoulNum) return true;
            List<KeyValuePair<int,int>> needItems = new List<KeyValuePair<int,int>>() {new KeyValuePair<int,int>(52, (int)item.ItemNum)};
            if (ShowTip)
                SceneCommon.Instance.OpenMessageBoxItems(DataLoad.Instance.GetClientTips("UI_Profession6"),needItems);
        } else {
            // With none of item 52 held, the dialog lists it with a count of 1.
            List<KeyValuePair<int, int>> needItems = new List<KeyValuePair<int, int>>() { new KeyValuePair<int, int>(52, 1) };
            if (ShowTip) 
                SceneCommon.Instance.OpenMessageBoxItems(DataLoad.Instance.GetClientTips("UI_Profession7"), needItems);
        }
        return false;
    }

    bool VerifyAdvanceJob(bool ShowTip = true)
    {
        Job job = DataLoad.Instance.GetJob(_JobId);
        if (job == null)
            return false;
        List<CHero> lsHeros = PlayerData.Instance.GetMasterFromType(job.Type);
        // Only the first hero returned for the job type is compared with _UnLockLv.
        if (lsHeros.Count > 0) {
            if ((int)lsHeros[0].Level < _UnLockLv) {
                if( ShowTip && DelegateLevelLack != null)
                    DelegateLevelLack();
                return false;
            }
            return true;
        } else {
           // With no hero of the type, this is false when ShowTip is false; otherwise it returns
           // whatever ShowTips returns.
           return ShowTip && SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Profession8"), false);
        }
    }

    /// <summary>
    /// Starts by hiding the soul cost sprite and enabling the button, so each branch below only
    /// sets what differs from that default.
    /// </summary>
    public void SetButton()
    {
        _SpriteSoulSavelation.SetActiveEx(false);
        _Button.SetEnableEx(true);
        Job job = DataLoad.Instance.GetJob(_JobId);
        if (job == null)        {
            _SpriteLock.SetActiveEx(true);
            UIEventListener.Get(_Button.gameObject).onClick = null;
            _Btnlabel.SetTextEx(DataLoad.Instance.GetClientTips("UI_Profession9"));
            _SpriteLogo.SetActiveEx(false);
            return;
        }

        _SpriteLogo.SetActiveEx(true);
        _SpriteLogo.SetSpriteEx(UICommom.Instance.GetHeroJobLogo(job.JobLoaction), true);
        if (PlayerData.Instance.IsMasterUnLock(job.ProIndex))       {
            _SpriteLock.SetActiveEx(false);
            _TextureAvtar.SetColorEx(Color.white);
            _Btnlabel.SetTextEx(job.Name);
            // An unlocked job's button is disabled and its scale effect turned off, so it no
            // longer reacts to presses.
            UIButtonScale buttonss = _Button.GetComponent<UIButtonScale>();
            buttonss.enabled = false;
            _Button.SetEnableEx(false);
            UIEventListener.Get(_Button.gameObject).onClick = null;
        } else {
            _SpriteLock.SetActiveEx(true);
            _TextureAvtar.SetColorEx(new Color(120f / 255f, 109f / 255f, 109 / 255f));
            if (job.IsBaseJob) 
            {
                _Btnlabel.SetTextEx(string.Empty);
                _SpriteSoulSavelation.SetActiveEx( true);
                _labelSoulSavelationNum.SetTextEx("x" + job.SoulNum.ToString());
                UIEventListener.Get(_Button.gameObject).onClick = OnBtnUnLockBaseJob;
                if( job.IsBaseJob)
                    _EffectButton.SetActiveEx( VerifyBaseJob(false));
            }
            else  //  高级兼职
            {
                
                // The label is the ready tip when the level check passes, the required level when
                // a hero of the type exists, or a different tip when none does.
                bool bEnabled = VerifyAdvanceJob(false);
                if (bEnabled)
                    _Btnlabel.SetTextEx(DataLoad.Instance.GetClientTips("UI_Profession10"));
                else {
                    bool IsHave = !ListHelper.IsNullOrEmpty(PlayerData.Instance.GetMasterFromType(job.Type));
                    if( IsHave )
                        _Btnlabel.SetTextEx("Lv" + _UnLockLv.ToString() + DataLoad.Instance.GetClientTips("UI_Profession1"));
                    else
                        _Btnlabel.SetTextEx(DataLoad.Instance.GetClientTips("UI_Profession11"));
                }
                UIEventListener.Get(_Button.gameObject).onClick = OnBtnUnLockJob;
                _EffectButton.SetActiveEx(bEnabled);
            }
        }
    }
    /// <summary>
    /// Init always passes false for IsMster, so the effect branch is not reached from Init.
    /// </summary>
    void GetAvtar(string modelPath, bool IsMster, bool IsUnLock) {


        if (modelPath.IsNullOrBlank())
            return;
        GameObject Model = PSLoadPrefab.Instance.InstantiateModel(modelPath);

        if (null == Model)
            return;

        // With no _AvtarParent the model stays at the scene root, and the local transform values
        // below apply in world space.
        if( null != _AvtarParent) {
            _AvtarParent.SetActiveEx(true);
            Model.transform.parent = _AvtarParent;
        }
       
        Model.transform.localScale = Vector3.one;
        Model.transform.localPosition = Vector3.zero;
        Model.transform.localEulerAngles = new Vector3(0, 150, 0);
        if ( IsMster ) {
            GameObject EffectZhu = PSLoadPrefab.Instance.InstantiateEffect("zhujuebiaoshi");
            if (null == EffectZhu)
                return;
            EffectZhu.transform.InitParentAndTransform(Model.transform);
        }
        if (!IsUnLock) {
            // Renderer.material gives each renderer its own material instance, so the gray tint
            // does not change shared materials.
            Renderer[] arrayRenderer = Model.GetComponentsInChildren<Renderer>();
            foreach (Renderer r in arrayRenderer) {
                r.material.color = Color.gray;
            }
        }
    
        _Avtar = Model;
    }

    /// <summary>
    /// Turning the effect off and back on restarts it even if it is already playing.
    /// </summary>
    public void PlayZhuanzhiSun() {
        _EffectzhuanzhiSuc.SetActive(false);
        _EffectzhuanzhiSuc.SetActive(true);
    }

    public void DestroyModel() {
        if (null != _Avtar) {
            // Unity's Destroy waits until the end of the frame, so the model is detached first to
            // remove it from the parent right away.
            _Avtar.transform.parent = null;
            _AvtarParent.SetActiveEx(false);
            Destroy(_Avtar);
        }
    }
}
