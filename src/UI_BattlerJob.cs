/*
 * Runs the in-battle job-switch panel: a main battler icon plus side icons, each bound to a leader
 * from the shared left-leader list, and up to three pips showing the switches left. Awake takes
 * the leader list, and Start binds each icon to the leader at its index and subscribes to its
 * click and cooldown delegates. A click reaches OnChangJob, which swaps roles between the main
 * icon and the clicked icon, animates the swap, and spends one switch. After each switch it either
 * starts every icon's cooldown through the multicast DelegateEnterCD or, when none are left,
 * disables all icons. OnDestroy and Epilogue remove the same subscriptions again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_BattlerJob : MonoBehaviour
{
    public delegate void ChangeJobHandler(int index);

    public delegate void EnterCD();

    //系统控制按钮
    [SerializeField]
    private UI_BattlerIcon _battlerIcon;

    [SerializeField]
    private List<UI_BattlerJobIcon> _listIcons;

    [SerializeField]
    private Transform _TransJobUp;

    [SerializeField]
    private Transform _TransJobDown;

    [SerializeField]
    private Transform _TransJobMiddle;

    [SerializeField]
    private UISprite _SpriteTimes1;

    [SerializeField]
    private UISprite _SpriteTimes2;

    [SerializeField]
    private UISprite _SpriteTimes3;

    [SerializeField]
    private GameObject m_Times;

    /// <summary>
    /// Multicast delegate holding each bound icon's EnterCD. Invoking it starts the cooldown on all
    /// bound icons at once.
    /// </summary>
    public EnterCD DelegateEnterCD;

    private List<PSBattleLeader> _listLeaders = new List<PSBattleLeader>();

    private int _curChangeJobNum;

    public ChangeJobHandler On_ClickChangeJob;

    /// <summary>
    /// Returns the number of icon slots, not the number of switches left, which is held in
    /// _curChangeJobNum.
    /// </summary>
    public int changeJobNum
    {
        get
        {
            return !ListHelper.IsNullOrEmpty(_listIcons) ? _listIcons.Count : 0;
        }
    }

    void Awake()
    {
        // Keeps the singleton's list reference rather than a copy, so later changes to it are seen
        // here.
        _listLeaders = CsharpSingleton<PSEctypeCommon>.Instance.listLeftLeader;
    }

    void Start()
    {
        Init();
    }

    void OnDestroy()
    {
        if (null == _listIcons)
            return;
        for (int i = 0; i < _listIcons.Count; ++i)
        {
            if (null == _listIcons[i])
                continue;
            _listIcons[i].DelegateChangeJob -= OnChangJob;
            DelegateEnterCD -= _listIcons[i].EnterCD;
        }
    }

    void Init()
    {
        // If the main battler icon or its role data is not ready, no icon is bound and no handler
        // is subscribed.
        if (null == _battlerIcon)
            return;

        if (null == _battlerIcon.role)
            return;

        if (_battlerIcon.role.fightInfo == null)
            return;

        for (int i = 0; i < _listIcons.Count; ++i)
        {
            if (null == _listIcons[i])
                continue;
            // Icons without a leader get Init(-1, null), which hides them, and they are not
            // subscribed.
            if (i >= _listLeaders.Count)
            {
                _listIcons[i].Init(-1, null);
            }
            else
            {
                _listIcons[i].Init(i, _listLeaders[i]);
                _listIcons[i].DelegateChangeJob += OnChangJob;
                DelegateEnterCD += _listIcons[i].EnterCD;
            }
        }

        _curChangeJobNum = CsharpSingleton<PSEctypeCommon>.Instance.curChangeJobNum;

        // The pip group shows only when there is at least one leader to switch to.
        m_Times.SetActiveEx(_listLeaders.Count > 0);

        SetChangeJobTimes(_curChangeJobNum);
    }

    public void OnUpdateEnerge()
    {
        for (int i = 0; i < _listIcons.Count; i++)
        {
            if (i >= _listLeaders.Count)
                continue;
            _listIcons[i].UpdateEneger();
        }
    }

    /// <summary>
    ///所有可用职业次数
    /// </summary>
    /// <param name="value"></param>
    void SetChangeJobTimes(int value)
    {
        _SpriteTimes1.SetActiveEx(false);
        _SpriteTimes2.SetActiveEx(false);
        _SpriteTimes3.SetActiveEx(false);
        // Shows min(value, 3) pips. For example, 2 lights pips 1 and 2, and 0 or less lights none.
        if (value > 0)
        {
            _SpriteTimes1.SetActiveEx(true);
        }
        if (value > 1)
        {
            _SpriteTimes2.SetActiveEx(true);
        }
        if (value > 2)
        {
            _SpriteTimes3.SetActiveEx(true);
        }
    }

    public void OnChangJob(UI_BattlerJobIcon icon)
    {
        if (null == icon)
            return;
        if (null == _listLeaders)
            return;
        if (null == _battlerIcon)
            return;
        // The first and second icons each end their own guide step when clicked.
        if (_listIcons.IndexOf(icon) == 0)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Battle", "MasterUp");
        }

        else if (_listIcons.IndexOf(icon) == 1)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Battle", "MasterDown");
        }

        // The old role is kept before the main icon is rebound, so it can be handed to the clicked
        // icon afterwards.
        PSBattleRole oldRole = this._battlerIcon.role;

        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhuanzhiyinxiao"));
        // Two clones cross paths: the side clone grows to scale 1 and moves to the middle, while
        // the middle clone shrinks to the icon's head scale and moves out to the side.
        if (icon._IconDerection == EnumIconDerection.Up)
        {
            StartCoroutine(TweenJobIcon(_TransJobUp, _TransJobUp.position, _TransJobMiddle.position, 1, true));
            StartCoroutine(TweenJobIcon(_TransJobMiddle, _TransJobMiddle.position, _TransJobUp.position, icon.m_HeadIconScale, false));

        }
        else if (icon._IconDerection == EnumIconDerection.Down)
        {
            StartCoroutine(TweenJobIcon(_TransJobDown, _TransJobDown.position, _TransJobMiddle.position, 1, true));
            StartCoroutine(TweenJobIcon(_TransJobMiddle, _TransJobMiddle.position, _TransJobDown.position, icon.m_HeadIconScale, false));
        }

        //交换主角与图标角色数据
        this._battlerIcon.Init(this._battlerIcon.index, this._listLeaders[icon.index]);

        // The battle controller is told about the switch with the same icon index and leader as
        // the main icon.
        SceneSingleton<UI_BattleControl>.Instance.OnChangeJob(icon.index, this._listLeaders[icon.index]);

        icon.Init(icon.index, oldRole);


        // The switch count is spent before the check. With 3 switches, the first switch leaves 2
        // pips lit and sends every icon into cooldown.
        SetChangeJobTimes(--_curChangeJobNum);

        if (_curChangeJobNum > 0)
        {
            if (null != DelegateEnterCD)
                DelegateEnterCD();
        }
        else
        {
            DisableAllChangeJob();
        }
    }

    public void ShowChangeJobIcon()
    {
        if (ListHelper.IsNullOrEmpty(_listIcons))
            return;
        for (int i = 0; i < _listIcons.Count; ++i)
        {
            _listIcons[i].SetActiveEx(true);
        }
    }

    public void HideChangeJobIcon()
    {
        if (ListHelper.IsNullOrEmpty(_listIcons))
            return;
        for (int i = 0; i < _listIcons.Count; ++i)
        {
            _listIcons[i].SetActiveEx(false);
        }
    }

    /// <summary>
    /// Out-of-range or null icons are ignored. Negative indices are not guarded.
    /// </summary>
    public void EnableChangeJob(int index)
    {
        if (ListHelper.IsNullOrEmpty(_listIcons))
            return;
        if (index >= _listIcons.Count)
            return;
        if (null == _listIcons[index])
            return;
        _listIcons[index].EnableChangeJob();
    }

    public void DisableChangeJob(int index)
    {
        if (ListHelper.IsNullOrEmpty(_listIcons))
            return;
        if (index >= _listIcons.Count)
            return;
        if (null == _listIcons[index])
            return;
        _listIcons[index].DisableChangeJob();
    }

    public void EnableAllChangeJob()
    {
        if (ListHelper.IsNullOrEmpty(_listIcons))
            return;
        for (int i = 0; i < _listIcons.Count; ++i)
        {
            if (null == _listIcons[i])
                continue;
            _listIcons[i].EnableChangeJob();
        }
    }

    public void DisableAllChangeJob()
    {
        if (ListHelper.IsNullOrEmpty(_listIcons))
            return;
        for (int i = 0; i < _listIcons.Count; ++i)
        {
            if (null == _listIcons[i])
                continue;
            _listIcons[i].DisableChangeJob();
        }
    }

    IEnumerator TweenJobIcon(Transform trans, Vector3 from, Vector3 to, float ToScale, bool IsRadUp)
    {
        // A clone does the animating while the original stays hidden, so the real transform keeps
        // its position and scale.
        Transform Trans = Instantiate(trans) as Transform;
        Trans.parent = trans.parent;
        Trans.position = trans.position;
        Trans.localScale = trans.localScale;
        float time = 0.5f;
        float curTime = 0;
        trans.SetActiveEx(false);

        while (curTime < time)
        {
            curTime += Time.deltaTime;

            // The clone follows a curved path around the midpoint of from and to: Slerp turns one
            // offset vector into the other, and adding center back gives world positions.
            Vector3 center = (from + to) * 0.5f;

            //为了保证轨迹为圆,需给定一个中点偏移位置
            if (IsRadUp == true)
            {
                center -= IsRadUp == false ? new Vector3(0, -0.01f, 0) : new Vector3(0, 0.01f, 0);
            }
            Vector3 FromCenter = from - center;
            Vector3 ToCenter = to - center;
            //按照时间进行插值
            Trans.position = Vector3.Slerp(FromCenter, ToCenter, curTime / time);

            //将场景中心点偏移回来
            Trans.position += center;

            // Scale goes from the original's unchanged scale toward ToScale. Unity's Lerp and
            // Slerp clamp t to 1, so the last frame, where curTime can pass 0.5, lands exactly on
            // the target.
            Trans.localScale = Vector3.Lerp(trans.localScale, ((Vector3.one) * ToScale), curTime / time);
            yield return null;
        }

        // The original reappears at its untouched position once the half-second arc ends, and the
        // clone is destroyed.
        trans.SetActiveEx(true);
        Destroy(Trans.gameObject);
    }

    //普通副ben结束后
    public void Epilogue()
    {
        // After a normal copy ends, each icon is reset to veiled with an empty energy bar, and the
        // handlers added in Init are removed.
        if (ListHelper.IsNullOrEmpty(_listIcons))
            return;
        for (int i = 0; i < _listIcons.Count; ++i)
        {
            if (null == _listIcons[i])
                continue;
            _listIcons[i].Epilogue();
            _listIcons[i].DelegateChangeJob -= OnChangJob;
            DelegateEnterCD -= _listIcons[i].EnterCD;
        }
    }
    /// <summary>
    /// 设置转职按钮发光特效
    /// </summary>
    /// <param name="value"></param>
    public void SetJobTubiaoGuang(bool value)
    {
        for (int i = 0; i < _listIcons.Count; ++i)
        {
            if (null != _listIcons[i])
                _listIcons[i].SetEffecSign(value);
        }
    }
}
