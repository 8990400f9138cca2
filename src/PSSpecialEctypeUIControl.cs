/*
 * Drives the extra UI effects for the current special ectype. On Awake it asks
 * PSSpecialEctypeCommon for the special ids tied to GlobalSet's EctypeId and builds one handler
 * for each id it recognises (2 and 4). It gives each handler the shared template texture and skill
 * icon, then subscribes to the PSSpecialEctypeControl found in the scene. Every phase event (enter
 * ectype, enter session, enter fighting, exit session, over) and every unpaused Update is passed
 * to each handler in list order. Handlers schedule their timed steps through this component's
 * GameInvoke, so those steps stop while it is paused. OnDestroy removes the subscriptions made in
 * Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class PSSpecialEctypeUIControl : PauseObject
{
    /// <summary>
    /// Template texture. It is not shown itself: handlers clone it, and its parent becomes the
    /// parent of every clone, including the skill icon clone.
    /// </summary>
    [SerializeField]
    private UITexture _uiTexture = null;
    /// <summary>
    /// Template cloned by the id 4 handler.
    /// </summary>
    [SerializeField]
    private UI_SiegeSkillIcon _uiSkillIcon = null;

    /// <summary>
    /// Awake dereferences this as soon as it is found, so a PSSpecialEctypeControl must already
    /// exist in the scene when this component wakes.
    /// </summary>
    private PSSpecialEctypeControl _specialEctypeControl = null;
    /// <summary>
    /// Holds only handlers for recognised ids; when it is empty, every dispatch below does nothing.
    /// </summary>
    private List<SpecialEctypeUIInfo> _listSpecialEctypeUIInfo = new List<SpecialEctypeUIInfo>();

    private void Awake()
    {
        // The templates are assigned before each handler's Awake because that Awake clones them.
        _listSpecialEctypeUIInfo = GetSpecialEctypeUIInfoListFromEctypeId(CsharpSingleton<GlobalSet>.Instance.EctypeId);
        for (int i = 0; i < _listSpecialEctypeUIInfo.Count; i++)
        {
            _listSpecialEctypeUIInfo[i].SetUITexture(_uiTexture);
            _listSpecialEctypeUIInfo[i].SetUISkillIcon(_uiSkillIcon);
            _listSpecialEctypeUIInfo[i].Awake();
        }
        // Subscribing after the list is built means any event that arrives already finds every
        // handler initialised.
        _specialEctypeControl = FindObjectOfType<PSSpecialEctypeControl>();
        _specialEctypeControl.on_EnterEctype += On_EnterEctype;
        _specialEctypeControl.on_EnterSession += On_EnterSession;
        _specialEctypeControl.on_EnterFighting += On_EnterFighting;
        _specialEctypeControl.on_ExitSession += On_ExitSession;
        _specialEctypeControl.on_Over += On_Over;
    }

    /// <summary>
    /// A handler's OnDestroy only clears its reference; it does not destroy a clone that its own
    /// timer has not yet removed.
    /// </summary>
    private void OnDestroy()
    {
        for (int i = 0; i < _listSpecialEctypeUIInfo.Count; i++)
        {
            _listSpecialEctypeUIInfo[i].OnDestroy();
        }
        _specialEctypeControl.on_EnterEctype -= On_EnterEctype;
        _specialEctypeControl.on_EnterSession -= On_EnterSession;
        _specialEctypeControl.on_EnterFighting -= On_EnterFighting;
        _specialEctypeControl.on_ExitSession -= On_ExitSession;
        _specialEctypeControl.on_Over -= On_Over;
    }

    /// <summary>
    /// base.Update drains the GameInvoke queue first, so an alpha target set by a timed step this
    /// frame is already used by the handler's easing in the same frame.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        // While paused, handlers stop easing as well as stopping their timed steps.
        if (_isPaused) return;
        for (int i = 0; i < _listSpecialEctypeUIInfo.Count; i++)
        {
            _listSpecialEctypeUIInfo[i].Update();
        }
    }

    private void On_EnterEctype()
    {
        for (int i = 0; i < _listSpecialEctypeUIInfo.Count; i++)
        {
            _listSpecialEctypeUIInfo[i].On_EnterEctype();
        }
    }

    /// <summary>
    /// The session number is forwarded unchanged, and each handler picks its own session: id 2
    /// reacts to entering session 1, id 4 to leaving session 3.
    /// </summary>
    private void On_EnterSession(int session)
    {
        for (int i = 0; i < _listSpecialEctypeUIInfo.Count; i++)
        {
            _listSpecialEctypeUIInfo[i].On_EnterSession(session);
        }
    }

    private void On_EnterFighting(int session)
    {
        for (int i = 0; i < _listSpecialEctypeUIInfo.Count; i++)
        {
            _listSpecialEctypeUIInfo[i].On_EnterFighting(session);
        }
    }

    private void On_ExitSession(int session)
    {
        for (int i = 0; i < _listSpecialEctypeUIInfo.Count; i++)
        {
            _listSpecialEctypeUIInfo[i].On_ExitSession(session);
        }
    }

    private void On_Over(bool isWin)
    {
        for (int i = 0; i < _listSpecialEctypeUIInfo.Count; i++)
        {
            _listSpecialEctypeUIInfo[i].On_Over(isWin);
        }
    }

    /// <summary>
    /// Keeps the order of the returned ids and drops unknown ones. Duplicate ids give duplicate
    /// handlers. Example: ids [2, 3, 4] produce handlers for 2 and 4.
    /// </summary>
    private List<SpecialEctypeUIInfo> GetSpecialEctypeUIInfoListFromEctypeId(int ectypeId)
    {
        List<int> temp = CsharpSingleton<PSSpecialEctypeCommon>.Instance.GetSpecialIdListFormEctypeId(ectypeId);
        List<SpecialEctypeUIInfo> list = new List<SpecialEctypeUIInfo>();
        for (int i = 0; i < temp.Count; i++)
        {
            SpecialEctypeUIInfo info = GetSpecialEctypeUIInfo(temp[i]);
            if (info != null)
            {
                list.Add(info);
            }
        }
        return list;
    }

    /// <summary>
    /// Returns null for any id other than 2 or 4, and the caller skips null.
    /// </summary>
    private SpecialEctypeUIInfo GetSpecialEctypeUIInfo(int id)
    {
        SpecialEctypeUIInfo info = null;
        switch (id)
        {
            case 2:
                info = new SpecialEctypeUIInfo2(this);
                break;
            case 4:
                info = new SpecialEctypeUIInfo4(this);
                break;
        }
        return info;
    }

    /// <summary>
    /// Base handler whose hooks are all empty, so a subclass overrides only the phases it uses. The
    /// subclasses use the parameterless constructor and set _control themselves.
    /// </summary>
    private class SpecialEctypeUIInfo
    {
        protected PSSpecialEctypeUIControl _control = null;
        protected UITexture _uiTexture = null;
        protected UI_SiegeSkillIcon _uiSkillIcon = null;

        public SpecialEctypeUIInfo()
        {

        }

        public SpecialEctypeUIInfo(PSSpecialEctypeUIControl control)
        {
            _control = control;
        }

        /// <summary>
        /// Must run before Awake, because subclass Awake methods read both templates.
        /// </summary>
        public void SetUITexture(UITexture uiTexture)
        {
            _uiTexture = uiTexture;
        }

        public void SetUISkillIcon(UI_SiegeSkillIcon uiSkillIcon)
        {
            _uiSkillIcon = uiSkillIcon;
        }

        public virtual void Awake()
        {

        }

        public virtual void OnDestroy()
        {

        }

        public virtual void Update()
        {
        }

        public virtual void On_EnterEctype()
        { }

        public virtual void On_EnterSession(int session)
        { }

        public virtual void On_EnterFighting(int session)
        { }

        public virtual void On_ExitSession(int session)
        { }

        public virtual void On_Over(bool isWin)
        { }
    }

    /// <summary>
    /// Handler for id 2. It clones the texture at 896x272 with a loaded image, fades the clone in
    /// and out on a fixed timeline in session 1, and removes it at 15 seconds.
    /// </summary>
    private class SpecialEctypeUIInfo2 : SpecialEctypeUIInfo
    {
        /// <summary>
        /// Target alpha and easing rate. SetTexAlpha changes them, and UpdateAlpha moves the clone
        /// toward the target every frame.
        /// </summary>
        private float alpha = 0f;
        private float speed = 0f;
        private UITexture tex = null;

        public SpecialEctypeUIInfo2(PSSpecialEctypeUIControl control)
        {
            _control = control;
        }

        public override void Awake()
        {
            base.Awake();
            tex = Instantiate(_uiTexture) as UITexture;
            // The clone sits under the template's parent, so it shares the template's UI layout
            // space.
            tex.transform.InitParentAndTransform(_uiTexture.transform.parent);
            tex.mainTexture = CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("jnk");
            tex.width = 896;
            tex.height = 272;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            tex = null;
        }

        public override void Update()
        {
            base.Update();
            UpdateAlpha();
        }

        public override void On_EnterSession(int session)
        {
            base.On_EnterSession(session);
            // When the guide is skipped, nothing is shown and no timeline is scheduled.
            if (PlayerData.Instance.IsSkipGuide) return;
            if (session == 1)
            {
                ShowTex();
                // Two timelines are used, chosen by whether listLeftRole holds a non-null role at
                // JobLocationType.Physical.
                bool isAlive = GetRoleFromJobLocation(JobLocationType.Physical) != null;
                if (isAlive)
                {
                    // Delays are seconds after this call on the control's pause-aware clock.
                    // Target 0 at rate 4 hides the image and target 1 at rate 6 shows it. Example:
                    // between 2.8 s and 3.6 s the image eases toward full opacity, then eases back
                    // out.
                    _control.GameInvoke(()=> { SetTexAlpha(0f, 4f); }, 0.2f, PauseObject.UpdateType.All);
                    _control.GameInvoke(() => { SetTexAlpha(1f, 6f); }, 2.8f, PauseObject.UpdateType.All);
                    _control.GameInvoke(() => { SetTexAlpha(0f, 4f); }, 3.6f, PauseObject.UpdateType.All);
                    _control.GameInvoke(() => { SetTexAlpha(1f, 6f); }, 6.2f, PauseObject.UpdateType.All);
                    _control.GameInvoke(() => { SetTexAlpha(0f, 4f); }, 7f, PauseObject.UpdateType.All);

                    _control.GameInvoke(() => { SetTexAlpha(1f, 6f); }, 9.6f, PauseObject.UpdateType.All);
                    _control.GameInvoke(() => { SetTexAlpha(0f, 4f); }, 10.2f, PauseObject.UpdateType.All);
                    _control.GameInvoke(() => { SetTexAlpha(1f, 6f); }, 12.8f, PauseObject.UpdateType.All);
                    // The last fade uses rate 8. At 60 fps the gap shrinks by about 13% each
                    // frame, so after 0.8 s (48 frames) roughly 0.1% of it remains before removal
                    // at 15 s.
                    _control.GameInvoke(() => { SetTexAlpha(0f, 8f); }, 14.2f, PauseObject.UpdateType.All);
                }
                else
                {
                    _control.GameInvoke(() => { SetTexAlpha(0f, 4f); }, 0.2f, PauseObject.UpdateType.All);
                    _control.GameInvoke(() => { SetTexAlpha(1f, 6f); }, 3.8f, PauseObject.UpdateType.All);
                    _control.GameInvoke(() => { SetTexAlpha(0f, 4f); }, 5f, PauseObject.UpdateType.All);
                    _control.GameInvoke(() => { SetTexAlpha(1f, 6f); }, 8.6f, PauseObject.UpdateType.All);
                    _control.GameInvoke(() => { SetTexAlpha(0f, 4f); }, 9.4f, PauseObject.UpdateType.All);

                    _control.GameInvoke(() => { SetTexAlpha(1f, 6f); }, 13f, PauseObject.UpdateType.All);
                    _control.GameInvoke(() => { SetTexAlpha(0f, 8f); }, 14.2f, PauseObject.UpdateType.All);
                }
                // Scheduled in both branches, so the clone is removed 15 s after session 1 starts.
                _control.GameInvoke(DestroyTex, 15f, PauseObject.UpdateType.All);
            }
        }

        private void ShowTex()
        {
            tex.SetActiveEx(true);
        }

        /// <summary>
        /// Only records the target; the visible change happens gradually in UpdateAlpha.
        /// </summary>
        private void SetTexAlpha(float alpha, float speed)
        {
            this.alpha = alpha;
            this.speed = speed;
        }

        /// <summary>
        /// Exponential easing: each frame the remaining gap is cut by the fraction speed *
        /// deltaTime, which Lerp clamps at 1. Example: speed 6 with deltaTime 0.02 closes 12% per
        /// frame. Before any target is set, speed is 0 and alpha stays unchanged. The null check
        /// stops easing after DestroyTex.
        /// </summary>
        private void UpdateAlpha()
        {
            if (tex == null) return;
            tex.alpha = Mathf.Lerp(tex.alpha, alpha, speed * GameTime.deltaTime);
        }

        private void DestroyTex()
        {
            tex.SetActiveEx(false);
            Destroy(tex);
            tex = null;
        }

        /// <summary>
        /// Returns the first non-null role with the given location, or null if there is none.
        /// </summary>
        private PSBattleRole GetRoleFromJobLocation(JobLocationType jobLocationType)
        {
            List<PSBattleRole> list = CsharpSingleton<PSEctypeCommon>.Instance.listLeftRole;
            for (int i = 0; i < list.Count; i++)
            {
                if (null == list[i]) continue;
                if (list[i].jobLocationType == jobLocationType) return list[i];
            }
            return null;
        }
    }

    /// <summary>
    /// Handler for id 4. It prepares a hidden skill icon clone, shows it when session 3 ends, and
    /// removes it 2.5 s later.
    /// </summary>
    private class SpecialEctypeUIInfo4 : SpecialEctypeUIInfo
    {
        private UI_SiegeSkillIcon skillIcon = null;
        public SpecialEctypeUIInfo4(PSSpecialEctypeUIControl control)
        {
            _control = control;
        }

        public override void Awake()
        {
            base.Awake();
            skillIcon = Instantiate(_uiSkillIcon) as UI_SiegeSkillIcon;
            // The parent comes from the texture template, so this handler also needs SetUITexture
            // to have been called.
            skillIcon.transform.InitParentAndTransform(_uiTexture.transform.parent);
            // Init runs while the clone is active, and the clone is hidden again right after until
            // session 3 ends.
            skillIcon.SetActiveEx(true);
            skillIcon.Init(99996, 1);
            skillIcon.SetActiveEx(false);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            skillIcon = null;
        }

        public override void On_ExitSession(int session)
        {
            base.On_ExitSession(session);
            if (session == 3)
            {
                ShowSkillIcon();
                // Runs on the control's clock, so pausing the control delays the removal.
                _control.GameInvoke(DestroySkillIcon, 2.5f, PauseObject.UpdateType.All);
            }
        }

        private void ShowSkillIcon()
        {
            skillIcon.SetActiveEx(true);
        }

        private void DestroySkillIcon()
        {
            skillIcon.SetActiveEx(false);
            Destroy(skillIcon);
            skillIcon = null;
        }
    }
}
