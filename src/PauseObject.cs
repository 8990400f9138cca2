/*
 * Extends PauseChildObject so that pausing also freezes child objects with animation or particle
 * components, and adds a pause-aware replacement for Invoke and InvokeRepeating. GameInvoke calls
 * queue InvokeInfo entries whose deadlines are measured on the object's PauseTimer if one is set,
 * otherwise on GameTime. FixedUpdate, Update and CustomUpdate each drain due entries of the
 * matching update type while the object is not paused. Cancelling only marks entries; they are
 * removed at the start of the next drain. PauseUnUltra and ResumeUnUltra also stop and restart the
 * object's own timer.
 */
using System.Collections.Generic;
using UnityEngine;

public class PauseObject : PauseChildObject
{
    public enum UpdateType
    {
        All,
        Update,
        FixedUpdate,
        CustomUpdate
    }
    public delegate void InvokeHander();

    /// <summary>
    /// One scheduled call: startTimePoint is the clock reading when it was queued, and time is the
    /// delay.
    /// </summary>
    private class InvokeInfo
    {
        public PauseTimer pauseTimer = null;

        public bool canRemove = false;
        public bool isReapeat = false;
        public float time = 0f;
        public float repeatRate = 0f;
        public UpdateType updateType = UpdateType.All;

        public string methodName = string.Empty;
        public InvokeHander method = null;
        /// <summary>
        /// Every constructor overwrites this with the reading from the chosen clock.
        /// </summary>
        public float startTimePoint = GameTime.time;

        public InvokeInfo(PauseTimer pauseTimer, string methodName, float time, UpdateType updateType)
        {
            this.pauseTimer = pauseTimer;
            this.methodName = methodName;
            this.time = time;
            this.updateType = updateType;
            this.startTimePoint = pauseTime;
        }

        public InvokeInfo(PauseTimer pauseTimer, InvokeHander method, float time, UpdateType updateType)
        {
            this.pauseTimer = pauseTimer;
            this.method = method;
            this.time = time;
            this.updateType = updateType;
            this.startTimePoint = pauseTime;
        }

        public InvokeInfo(PauseTimer pauseTimer, string methodName, float time, float repeatRate, UpdateType updateType)
        {
            this.pauseTimer = pauseTimer;
            this.isReapeat = true;
            this.methodName = methodName;
            this.time = time;
            this.repeatRate = repeatRate;
            this.updateType = updateType;
            this.startTimePoint = pauseTime;
        }

        public InvokeInfo(PauseTimer pauseTimer, InvokeHander method, float time, float repeatRate, UpdateType updateType)
        {
            this.pauseTimer = pauseTimer;
            this.isReapeat = true;
            this.method = method;
            this.time = time;
            this.repeatRate = repeatRate;
            this.updateType = updateType;
            this.startTimePoint = pauseTime;
        }

        /// <summary>
        /// Example: queued at clock 10 with time 2.5; at clock 11 the remaining time is 1.5, and
        /// the call is due at 12.5 or later.
        /// </summary>
        public float surplusTime
        {
            get { return time - (pauseTime - startTimePoint); }
        }

        private float pauseTime
        {
            get
            {
                if (pauseTimer != null)
                {
                    return pauseTimer.time;
                }
                return GameTime.time;
            }
        }

        /// <summary>
        /// Moves the start by repeatRate, keeping a fixed schedule rather than drifting. If a drain
        /// runs late by several periods, the entry fires once per drain until it catches up; with
        /// repeatRate 0 it fires on every drain.
        /// </summary>
        public void RefreshTimePoint()
        {
            startTimePoint = startTimePoint + repeatRate;
        }
    }

    /// <summary>
    /// Descendants captured at pause time and reused on resume.
    /// </summary>
    private Transform[] _transChildren = null;
    protected PauseTimer _pauseTimer = null;
    public PauseTimer pauseTimer
    {
        get { return _pauseTimer; }
        set { _pauseTimer = value; }
    }

    public float pauseTime
    {
        get { return _pauseTimer == null ? GameTime.time : _pauseTimer.time; }
    }
    public float pauseDeltaTime
    {
        get { return _pauseTimer == null ? GameTime.deltaTime : _pauseTimer.deltaTime; }
    }

    public override bool Pause()
    {
        if (!base.Pause()) return false;

        PauseAllChild();
        return true;
    }

    public override bool Resume()
    {
        if (!base.Resume()) return false;

        ResumeAllChild();
        return true;
    }

    public virtual bool PauseUnUltra()
    {
        // The timer is paused even if Pause below returns false because the object was already
        // paused.
        if (_pauseTimer != null)
        {
            _pauseTimer.Pause();
        }
        return Pause();
    }

    public virtual bool ResumeUnUltra()
    {
        if (_pauseTimer != null)
        {
            _pauseTimer.Resume();
        }
        return Resume();
    }

    protected void PauseAllChild()
    {
        // A PauseChildObject is added on demand only to descendants that carry one of the four
        // component types.
        _transChildren = transform.GetAllChildren();
        for (int i = 0, max = _transChildren.Length; i < max; i++)
        {
            if (!ExistPauseComponent(_transChildren[i])) continue;
            _transChildren[i].GetOrAddComponent<PauseChildObject>().Pause();
        }
    }

    protected void ResumeAllChild()
    {
        for (int i = 0, max = _transChildren.Length; i < max; i++)
        {
            if (_transChildren == null) continue;
            if (!ExistPauseComponent(_transChildren[i])) continue;
            // Uses GetComponent rather than adding one, so only children prepared during pause are
            // resumed.
            PauseChildObject child = _transChildren[i].GetComponent<PauseChildObject>();
            if (null != child)
            {
                child.Resume();
            }
        }
    }

    private bool ExistPauseComponent(Transform trans)
    {
        if (null == trans) return false;
        if (null != trans.GetComponent<Animator>()) return true;
        if (null != trans.GetComponent<Animation>()) return true;
        if (null != trans.GetComponent<ParticleSystem>()) return true;
        if (null != trans.GetComponent<ParticleEmitter>()) return true;
        return false;
    }

    //模拟Invoke
    private List<InvokeInfo> _invokeInfos = new List<InvokeInfo>();
    private bool _validInvokeInfos { get { return _invokeInfos != null && _invokeInfos.Count > 0; } }

    ///<summary>
    ///该函数为Invoke修改函数，该调用不受TimeScale影响，并且拥有Pause和Resume函数。
    ///@param methodName 要调用的函数名
    ///@param time 要调用的函数的延迟时间
    ///@param updateType 需要被更新的类型
    ///</summary>
    public void GameInvoke(string methodName, float time, UpdateType updateType = UpdateType.All)
    {
        if (string.IsNullOrEmpty(methodName)) return;
        _invokeInfos.Add(new InvokeInfo(_pauseTimer, methodName, time, updateType));
    }

    ///<summary>
    ///该函数为Invoke修改函数，该调用不受TimeScale影响，并且拥有Pause和Resume函数。
    ///@param method 要调用的函数
    ///@param time 要调用的函数的延迟时间
    ///@param updateType 需要被更新的类型
    ///</summary>
    public void GameInvoke(InvokeHander method, float time, UpdateType updateType = UpdateType.All)
    {
        if (method == null) return;
        _invokeInfos.Add(new InvokeInfo(_pauseTimer, method, time, updateType));
    }

    ///<summary>
    ///该函数为InvokeRepeating修改函数，该调用不受TimeScale影响，并且拥有Pause和Resume函数。
    ///@param methodName 要调用的函数名
    ///@param time 要调用的函数的延迟时间
    ///@param repeatRate 重复频率
    ///@param updateType 需要被更新的类型
    ///</summary>
    public void GameInvokeRepeating(string methodName, float time, float repeatRate, UpdateType updateType = UpdateType.All)
    {
        if (string.IsNullOrEmpty(methodName)) return;
        _invokeInfos.Add(new InvokeInfo(_pauseTimer, methodName, time, repeatRate, updateType));
    }

    ///<summary>
    ///该函数为InvokeRepeating修改函数，该调用不受TimeScale影响，并且拥有Pause和Resume函数。
    ///@param method 要调用的函数
    ///@param time 要调用的函数的延迟时间
    ///@param repeatRate 重复频率
    ///@param updateType 需要被更新的类型
    ///</summary>
    public void GameInvokeRepeating(InvokeHander method, float time, float repeatRate, UpdateType updateType = UpdateType.All)
    {
        if (method == null) return;
        _invokeInfos.Add(new InvokeInfo(_pauseTimer, method, time, repeatRate, updateType));
    }

    ///<summary>
    ///该函数为CancelInvoke修改函数，仅用于使用GameInvoke的调用。
    ///@param methodName 需要停止调用的函数名
    ///</summary>
    public void CancelGameInvoke(string methodName)
    {
        if (!_validInvokeInfos || string.IsNullOrEmpty(methodName)) return;
        for (int i = 0; i < _invokeInfos.Count; i++)
        {
            if (methodName.Equals(_invokeInfos[i].methodName))
            {
                _invokeInfos[i].canRemove = true;
            }
        }
    }

    public void CancelGameInvoke(InvokeHander method)
    {
        if (!_validInvokeInfos || method == null) return;
        for (int i = 0; i < _invokeInfos.Count; i++)
        {
            if (method.Equals(_invokeInfos[i].method))
            {
                _invokeInfos[i].canRemove = true;
            }
        }
    }

    ///<summary>
    ///该函数为CancelInvoke修改函数，仅用于使用GameInvoke的调用。
    ///该函数不指定具体的todo函数，将会取消该物体上所有用GameInvoke的调用。
    ///</summary>
    public void CancelGameInvoke()
    {
        if (!_validInvokeInfos) return;
        for (int i = 0; i < _invokeInfos.Count; i++)
        {
            _invokeInfos[i].canRemove = true;
        }
    }

    private void UpdateGameInvoke(UpdateType updateType)
    {
        if (!_validInvokeInfos) return;
        // Entries cancelled during the loop below are not checked again in this pass, so they can
        // still fire once.
        _invokeInfos.RemoveAll(info => { return info.canRemove; });
        for (int i = 0; i < _invokeInfos.Count; i++)
        {
            // A pass with All runs every entry, and an entry with All runs in any pass; otherwise
            // the types must match. Example: an Update entry is skipped by the FixedUpdate pass.
            if (updateType != UpdateType.All &&
                _invokeInfos[i].updateType != UpdateType.All &&
                updateType != _invokeInfos[i].updateType) continue;

            if (_invokeInfos[i].surplusTime <= 0)
            {
                if (!string.IsNullOrEmpty(_invokeInfos[i].methodName))
                {
                    // Name-based entries go through MonoBehaviour.Invoke with zero delay; delegate
                    // entries are called directly.
                    Invoke(_invokeInfos[i].methodName, 0);
                }
                else if (_invokeInfos[i].method != null)
                {
                    _invokeInfos[i].method();
                }

                // Guards against the list having shrunk during the callback.
                if (_invokeInfos.Count <= i) continue;
                if (_invokeInfos[i].isReapeat)
                {
                    _invokeInfos[i].RefreshTimePoint();
                }
                else
                {
                    _invokeInfos[i].canRemove = true;
                }
            }
        }
    }

    protected virtual void FixedUpdate()
    {
        if (_isPaused) return;
        UpdateGameInvoke(UpdateType.FixedUpdate);
    }

    protected virtual void Update()
    {
        if (_isPaused) return;
        UpdateGameInvoke(UpdateType.Update);
    }

    /// <summary>
    /// Unity does not call this method, so entries of type CustomUpdate run only when other code
    /// calls it.
    /// </summary>
    public virtual void CustomUpdate()
    {
        if (_isPaused) return;
        UpdateGameInvoke(UpdateType.CustomUpdate);
    }
}
