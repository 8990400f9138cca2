/*
 * Fills the normal VIP page for one level: the current level label, progress toward the next
 * level, the cumulative paid amount, and below them the privilege list and free awards. Init does
 * all of it. InitSlider fills only the top and centre parts, and InitPrivilege fills only the
 * centre and lower parts, so the manager can show one level's progress while browsing another
 * level's privileges. VIP rows come from DataLoad.GetVIP by level, and a missing row for the next
 * level marks the top level. ParseContent refills the shared _listContent, which OnIconInit later
 * searches to number each grid row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_VIP : MonoBehaviour
{
    [SerializeField]
    private UILabel         _LabelCurLv;
    [SerializeField]
    private UILabel         _LabelTopNextLv;
    [SerializeField]
    private UILabel         _LabelTopNextLvCost;
    [SerializeField]
    private UILabel         _LabelCenterLv1;
    [SerializeField]
    private UILabel         _LabelCenterLv3;
    [SerializeField]
    private UILabel         _LabelCenterLvCost;      
    [SerializeField]
    private UISprite        _SpriteExpBar;
    [SerializeField]
    private GameObject      _TopNextSignGo;
    [SerializeField]
    private GameObject      _CenterGo;
    [SerializeField]
    private UI_VIPGrid      _VipGrid;
    [SerializeField]
    private GameObject         _PayGo;
    [SerializeField]
    private UILabel         _LabelExp;
    [SerializeField]
    private UILabel         _LabelMax;
    [SerializeField]
    private UI_VipAwards    _VipAwards;

    [SerializeField]
    private UI_VipAwardCell _CurVipAwards;
    /// <summary>
    /// Level whose privileges are currently shown; set by InitPrivilege, including after its
    /// level-0 and missing-row adjustments.
    /// </summary>
    private int _VipLv;

    /// <summary>
    /// Privilege lines for the shown level; the same list is reused across calls and cleared by
    /// ParseContent before each refill.
    /// </summary>
    private List<string> _listContent = new List<string>();

    public void Init(int level)
    {
        VIP cur = CsharpSingleton<DataLoad>.Instance.GetVIP(level);
        if (cur == null)
            return;

        VIP top = CsharpSingleton<DataLoad>.Instance.GetVIP(level + 1);
        // No row for level+1 means this is the highest configured level, so the bar is drawn full
        // with MAX instead of an exp count.
        bool max = null == top;

        // 当前
        _LabelCurLv.SetTextEx("VIP" + level.ToString());
        _LabelMax.SetActiveEx(max);
        _LabelExp.SetActiveEx(!max);
        _TopNextSignGo.SetActiveEx(!max);
        if (max)
        {
            _SpriteExpBar.fillAmount = 1;
            _LabelMax.SetTextEx("[ffff00]MAX[-]");
        }
        else
        {
            // 下一
            _LabelTopNextLv.SetTextEx("VIP" + (level + 1).ToString());
            int curExp = PlayerData.Instance.VipExp;
            // AddupPaid of the next row is the cumulative amount needed to reach it; e.g. VipExp
            // 300 against AddupPaid 500 shows 200 remaining, a 0.6 bar and 300/500.
            int allExp = top.AddupPaid;
            _LabelTopNextLvCost.SetTextEx((allExp - curExp).ToString());
            _SpriteExpBar.fillAmount = (float)curExp / (float)allExp;
            _LabelExp.SetTextEx(curExp.ToString() + "/" + top.AddupPaid);
        }

        // 中间
        _LabelCenterLvCost.SetTextEx(cur.AddupPaid.ToString());

        // 下
        InitPrivilege(level);
    }

    /// <summary>
    /// Same top and centre filling as Init but without InitPrivilege, so the privilege panel keeps
    /// whatever level was last set.
    /// </summary>
    public void InitSlider(int level)
    {
        VIP cur = CsharpSingleton<DataLoad>.Instance.GetVIP(level);
        if (cur == null)
            return;

        VIP top = CsharpSingleton<DataLoad>.Instance.GetVIP(level + 1);
        bool max = null == top;

        // 当前
        _LabelCurLv.SetTextEx("VIP" + level.ToString());
        _LabelMax.SetActiveEx(max);
        _LabelExp.SetActiveEx(!max);
        _TopNextSignGo.SetActiveEx(!max);
        if (max)
        {
            _SpriteExpBar.fillAmount = 1;
            _LabelMax.SetTextEx("[ffff00]MAX[-]");
        }
        else
        {
            // 下一
            _LabelTopNextLv.SetTextEx("VIP" + (level + 1).ToString());
            int curExp = PlayerData.Instance.VipExp;
            int allExp = top.AddupPaid;
            _LabelTopNextLvCost.SetTextEx((allExp - curExp).ToString());
            _SpriteExpBar.fillAmount = (float)curExp / (float)allExp;
            _LabelExp.SetTextEx(curExp.ToString() + "/" + top.AddupPaid);
        }

        // 中间
        _LabelCenterLvCost.SetTextEx(cur.AddupPaid.ToString());
    }

    /// <summary>
    /// Level 0 is redirected to level 1. A level with no VIP row steps down one level at a time
    /// until a row is found or the level drops below zero. Sign labels are set before that lookup,
    /// so after any step down they end up showing the level that was finally found.
    /// </summary>
    public void InitPrivilege(int level)
    {
        _VipLv = level;
        if(_VipLv == 0)
        {
            InitPrivilege(_VipLv +1);
            return;
        }
        SetSign(_LabelCenterLv1, _CenterGo, _VipLv);
        SetSign(_LabelCenterLv3, null,      _VipLv);

        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(_VipLv);
        if (vip == null)
        {
            if (_VipLv < 0)
            {
                return;
            }
            InitPrivilege(_VipLv - 1);
            return;
        }

        //填充下面UI_VIPGrid
        ParseContent(_listContent, vip.PrivilegeText);
        _VipGrid.Init(_listContent, OnIconInit);

        //填充当前VIP奖励
        if (vip.FreeDrop != null)
        {
            // The second argument is true when the shown level is at or below the player's own VIP
            // level.
            _CurVipAwards.Init(vip.FreeDrop.AwardID, _VipLv <= PlayerData.Instance.Vip);
        }
        else
        {
            _CurVipAwards.Empty();
        }

        //填充RMB
        VIP data = CsharpSingleton<DataLoad>.Instance.GetVIP(_VipLv);
        if (data == null)
            return;

        _LabelCenterLvCost.SetTextEx(data.AddupPaid.ToString());
    }

    /// <summary>
    /// Numbers each row by the 1-based position of the first matching string in _listContent, so
    /// duplicate lines get the same number.
    /// </summary>
    private void OnIconInit(UI_VIPPrivilegeIcon Icon, string str)
    {
        int Serial = _listContent.IndexOf(str) + 1;
        Icon.Init(Serial, str);
    }

    private void ParseContent(List<string> list, string strContent)
    {
        // Privilege text stores line breaks as a backslash followed by n; these become real
        // newlines before the split, so text with no breaks yields a single row.
        string str = strContent.Replace("\\n", "\n");
        string[] strStr = str.Split('\n');
        list.Clear();
        list.AddRange(strStr);
    }

    /// <summary>
    /// A missing row or a row whose VipLevel is 0 hides signgo. Otherwise signgo is shown and the
    /// label, if one is given, reads VIP plus the level.
    /// </summary>
    private void SetSign(UILabel label, GameObject signgo, int level)
    {
        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(level);
        if (vip == null || vip.VipLevel == 0)
        {
            signgo.SetActiveEx(false);
            return;
        }

        signgo.SetActiveEx(true);

        if (null != label)
        {
            label.SetTextEx("VIP" + level.ToString());
        }
    }

    public void OnBtnVipPackage()
    {
        _VipAwards.SetActiveEx(true);

        if(null != _VipAwards)
        {
            // Opens the awards for the player's own VIP level, not the level being browsed.
            _VipAwards.Init(PlayerData.Instance.Vip, false);
        }
    }

    public void OnBtnClose()
    {
        this.SetActiveEx(false);
    }

    /// <summary>
    /// Hides this page and shows the pay object in its place.
    /// </summary>
    public void OnBtnPayClick()
    {
        this.SetActiveEx(false);
        _PayGo.SetActiveEx(true);
    }
}
