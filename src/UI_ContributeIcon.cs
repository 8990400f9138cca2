/*
 * Fills one ranking row with the player name, level, portrait, optional head frame, rank badge,
 * the stat chosen by the tab code, and a VIP badge. Awake creates the VIP badge once per row from
 * a prefab. Init then overwrites the row's fields so a reused row can show any record.
 */
using System;
using UnityEngine;

public class UI_ContributeIcon : MonoBehaviour {
    [SerializeField]
    UILabel _LabelName;
    [SerializeField]
    UILabel _LabelLevel;
    [SerializeField]
    UILabel _LabelRankNum;
    [SerializeField]
    UISprite _SpriteRankNum;
    [SerializeField]
    UITexture _SpriteHead;
    [SerializeField]
    UITexture _HeadFrame;

    [SerializeField] UILabel m_LabelValue;
    [SerializeField] UILabel m_LabelType;
    [SerializeField] GameObject m_Mark;
    [SerializeField] UISprite m_SpriteBg;

    [SerializeField]
    private UI_VIPIcon _prefabVipIcon;   // vip图标
    private UI_VIPIcon _vipIcon;

    /// <summary>
    /// Runs once when the row object wakes, so each row owns a single VIP badge instance parented
    /// under it and named after the prefab.
    /// </summary>
    private void Awake()
    {
        _vipIcon = Instantiate(_prefabVipIcon) as UI_VIPIcon;
        _vipIcon.transform.InitParentAndTransform(transform);
        _vipIcon.name = _prefabVipIcon.name;
    }

    public void Init(clientmsg.SingleGuildBossContributionForShow data,int index ,int rank)
    {
        // The mark is hidden first and turned on only for the local player's row, because rows are
        // reused for different records.
        m_Mark.SetActiveEx(false);
        if(data.name.Equals(PlayerData.Instance.Name))
        {
            m_Mark.SetActiveEx(true);
        }
        _LabelName.SetTextEx(data.name);
        _LabelLevel.SetTextEx(data.lv.ToString());
        _SpriteHead.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon((int)data.head)));

        string headName = CsharpSingleton<DataLoad>.Instance.GetHeadFrameName((int)data.headframe);
        // When the frame has no usable name, the frame texture is hidden rather than leaving an
        // earlier one visible.
        if (headName.Valid())
        {
            _HeadFrame.SetActiveEx(true);
            _HeadFrame.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(headName), false);
        }
        else
        {
            _HeadFrame.SetActiveEx(false);
        }

        SetRankNum(rank);
        
        // The tab code picks both the value and its caption: 1 shows hurt, 2 harm, 3 cure.
        if(index == 1)
        {
            m_LabelValue.SetTextEx(data.hurt.ToString());
            m_LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContributeIcon1"));
        }
        if(index == 2)
        {
            m_LabelValue.SetTextEx(data.harm.ToString());
            m_LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContributeIcon2"));
        }
        if(index == 3)
        {
            m_LabelValue.SetTextEx(data.cure.ToString());
            m_LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContributeIcon3"));
        }
        // The badge is repositioned on every Init, then set to the record's VIP level.
        _vipIcon.transform.localPosition = new Vector3(250f, -30f, 0f);
        _vipIcon.Init((int)data.vip);
    }

    /// <summary>
    /// Ranks 1 to 3 get a badge sprite and a tinted background; for example, rank 2 tints to (1,
    /// 195/255 ≈ 0.76, 0). Any other rank shows its number on a white background. When the badge
    /// sprite is not assigned, the method returns before touching the background or the label.
    /// </summary>
    void SetRankNum(int rank)
    {
        Color color = new Color(1.0f, 1.0f, 1.0f);
        if (null == _SpriteRankNum)
        {
            return;
        }
        if (1 == rank)
        {
            color = new Color(255 / 255.0f, 111 / 255.0f, 0 / 255.0f);
            m_SpriteBg.SetColorEx(color);

            _SpriteRankNum.SetActiveEx(true);
            _SpriteRankNum.SetSpriteEx("jjc-1", true);
            _LabelRankNum.SetActiveEx(false);
        }
        else if (2 == rank)
        {
            color = new Color(255 / 255.0f, 195 / 255.0f, 0 / 255.0f);
            m_SpriteBg.SetColorEx(color);

            _SpriteRankNum.SetActiveEx(true);
            _SpriteRankNum.SetSpriteEx("jjc-2", true);
            _LabelRankNum.SetActiveEx(false);
        }
        else if (3 == rank)
        {
            color = new Color(255 / 255.0f, 248 / 255.0f, 0 / 255.0f);
            m_SpriteBg.SetColorEx(color);

            _SpriteRankNum.SetActiveEx(true);
            _SpriteRankNum.SetSpriteEx("jjc-3", true);
            _LabelRankNum.SetActiveEx(false);
        }
        else
        {
            m_SpriteBg.SetColorEx(color);

            _LabelRankNum.SetActiveEx(true);
            _LabelRankNum.SetTextEx(rank.ToString());
            _SpriteRankNum.SetActiveEx(false);
        }
    }
}
