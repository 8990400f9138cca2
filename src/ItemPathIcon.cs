///
///docu 物品图标 的功能
///
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// One entry in the obtain-path list. It shows a stage's icon, chapter and name, and for accessible
/// hard stages the remaining daily attempts. When clicked, it reports its stage id through
/// DelegateClick.
/// </summary>
public class ItemPathIcon : MonoBehaviour
{
    [SerializeField]
    private UISprite _SpriteIcon;        /// 副本图标
    [SerializeField]
    private UILabel _LabelChapterType;   /// 第几章
    [SerializeField]
    private UILabel _LabelName;          /// 副本名称
    [SerializeField]
    private UISprite _SpriteArrow;       /// 箭头（完成可以挑战）
    [SerializeField]
    private UILabel _LabelLeftTimes;     /// 挑战次数

    public delegate void ItemPathHandler(int ectypeID);
    public ItemPathHandler DelegateClick;

    /// <summary>
    /// Stays -1 until Init finds the stage; SetLeftTimes, OnHardDailyRes and OnBtnIconClick all
    /// read it.
    /// </summary>
    private int _ectypeId = -1;

	/// <summary>
	/// The handlers subscribe to static PlayerData events here and are removed in OnDestroy, so a
	/// destroyed icon is no longer called back.
	/// </summary>
	void Start () 
    {
        PlayerData.DelegateTaskDateUpdate += OnUpdateTimes;
        PlayerData.DelegateLevelRest += OnHardDailyRes;
	}

	void OnDestroy () 
    {
        PlayerData.DelegateTaskDateUpdate -= OnUpdateTimes;
        PlayerData.DelegateLevelRest -= OnHardDailyRes;
	}
	
    
    /// <summary>
    /// If the stage is missing, the method returns before anything is set, so the icon keeps its
    /// previous id and display.
    /// </summary>
    public void Init(int EctypeId) 
    {
        var ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(EctypeId);
        if (ectype == null) return;

        _ectypeId = EctypeId;

        NGUIExtensions.SetSpriteEx(_SpriteIcon, ectype.IconResourse, true);

        // The text is the chapter tip, a space and the chapter name; for a chapter index outside
        // 1–20 the tip is empty and the text starts with a space.
        NGUIExtensions.SetTextEx(_LabelChapterType, GetChapter(PlayerData.Instance.Camp, ectype.ChapterID) + " " + ectype.ChapterName);

        SetLeftTimes();
    }

    /// <summary>
    /// 设置剩余挑战次数
    /// </summary>
    private void SetLeftTimes()
    {
        var ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_ectypeId);
        if (ectype == null)
            return;

        bool hasPass = false;
        // Uses the same unlock rules as ItemObtainPath.OnObtainPathClick: the player's level must
        // meet the stage's LevelLimit, and the stage must have stars or be the latest unlocked
        // one. A latest hard stage also needs stars on the id 10000 lower.
        if (PlayerData.Instance.Level >= ectype.LevelLimit)
        {
            if (ectype.ectypeType == EctypeType.Normal)
            {
                hasPass = PlayerData.Instance.GetLevelStars(ectype.ectypeId) > 0 || PlayerData.Instance.GetLastNormalLevel(false) == _ectypeId;
            }
            else if (ectype.ectypeType == EctypeType.Hard)
            {
                if (PlayerData.Instance.GetLevelStars(ectype.ectypeId) > 0)
                {
                    hasPass = true;
                }
                else if (PlayerData.Instance.GetLastEliteLevel(false) == _ectypeId)
                {
                    var preId = _ectypeId - 10000;
                    if (PlayerData.Instance.GetLevelStars(preId) > 0)
                    {
                        hasPass = true;
                    }
                }
            }
        }
        MTExtensions.SetActiveEx(_SpriteArrow, hasPass);

        /// 设置名字的颜色
        NGUIExtensions.SetTextEx(_LabelName, ectype.mapDispName);
        // The name is red when the stage is not accessible and green when it is.
        if (!hasPass)
        {
            NGUIExtensions.SetColorEx(_LabelName, new Color(231f/255f,0f,0f,1f));
        }
        else
        {
            NGUIExtensions.SetColorEx(_LabelName, new Color(9f/255f, 153f/255f, 9f/255f, 1f));
        }

        // Remaining attempts are shown only for accessible hard stages.
        var bShow = ectype.ectypeType == EctypeType.Hard ? hasPass : false;
        MTExtensions.SetActiveEx(_LabelLeftTimes, bShow);
        if (!bShow)
            return;

        var Record = PlayerData.Instance.m_DailyRecord.GetOrCreateLevelRecord(ectype.ectypeId);
        if (Record == null)
            return;
        
        // For example, EnterLimit 3 with one reset gives 3 × 2 = 6; after 4 passes restcnt is 2,
        // and a negative result is clamped to 0. The text shows restcnt over EnterLimit, not over
        // TotalCnt, so 6 attempts left displays as 6/3.
        int TotalCnt = (int)ectype.EnterLimit * (Record.reset_num + 1);         /// 该天内当前关卡可挑战的总次数
        int passcnt = PlayerData.Instance.GetLevelDailyPassCount(ectype.ectypeId);    /// 当天已经通过了的次数

        int restcnt = TotalCnt - passcnt;
        if (restcnt < 0)
            restcnt = 0;

        if (restcnt > 0)
        {
            // NGUI colour tags: the count is green while attempts remain and red at zero, and the
            // limit is white.
            NGUIExtensions.SetTextEx(_LabelLeftTimes, "([00ff00]" + restcnt.ToString() + "[-][ffffff]/" + ectype.EnterLimit.ToString() + "[-])");
        }
        else
        {
            NGUIExtensions.SetTextEx(_LabelLeftTimes, "([ff0000]" + restcnt.ToString() + "[-][ffffff]/" + ectype.EnterLimit.ToString() + "[-])");
        }
    }

    /// <summary>
    /// Refreshes on every task-date update, whichever stage changed.
    /// </summary>
    private void OnUpdateTimes()
    {
        SetLeftTimes();
    }

    /// <summary>
    /// Refreshes only when the reset concerns this icon's stage.
    /// </summary>
    private void OnHardDailyRes(int ectypeId)
    {
        if (_ectypeId != ectypeId)
            return;

        SetLeftTimes();
    }

    /// <summary>
    /// Maps chapter indexes 1–20 to localized tip keys ItemPathIcon1–20; any other index returns an
    /// empty string.
    /// </summary>
    private string GetChapter(clientmsg.enumCampType campType, int chapter)
    {
        int index = CsharpSingleton<DataLoad>.Instance.GetChapterIndex(campType, chapter);
        switch (index)
        {
            case 1: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon1");// "第一章";
            case 2: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon2");// "第二章";
            case 3: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon3");// "第三章";
            case 4: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon4");// "第四章";
            case 5: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon5");// "第五章";
            case 6: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon6");// "第六章";
            case 7: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon7");// "第七章";
            case 8: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon8");// "第八章";
            case 9: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon9");// "第九章";
            case 10: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon10");// "第十章";
            case 11: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon11");// "第十一章";
            case 12: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon12");// "第十二章";
            case 13: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon13");// "第十三章";
            case 14: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon14");// "第十四章";
            case 15: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon15");// "第十五章";
            case 16: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon16");// "第十六章";
            case 17: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon17");// "第十七章";
            case 18: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon18");// "第十八章";
            case 19: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon19");// "第十九章";
            case 20: return CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemPathIcon20");// "第二十章";
        }

        return string.Empty;
    }

    /// <summary>
    /// 物品获取途径图标点击
    /// </summary>
    public void OnBtnIconClick()
    {
        // Passes -1 if Init never found a stage.
        if (null != DelegateClick)
        {
            DelegateClick(_ectypeId);
        }
    }
}
