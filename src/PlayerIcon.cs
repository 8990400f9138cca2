/*
 * Keeps the player's header panel in step with player data: VIP badge, power, name, level,
 * portrait, experience bar and a level-based guide line. Init rebuilds all of these from
 * PlayerData and the data tables. OnEnable calls Init once, then subscribes handlers so later data
 * changes, server replies, formation changes and UI closes refresh the panel; OnDisable removes
 * the same handlers. BtnGuide briefly shows a fixed tip and schedules ChangeLabelText to bring
 * back the level guide.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using clientmsg;

public class PlayerIcon : MonoBehaviour
{
    [SerializeField]
    private UISprite m_SpriteVipBGMore;
    [SerializeField]
    private UISprite m_SpriteVipMore;
    [SerializeField]
    private UISprite m_SpriteVipBGLess;
    [SerializeField]
    private UILabel m_LabelVipLess;

    [SerializeField]
    private UILabel m_LabelPower;
    [SerializeField]
    private UILabel m_LabelName;
    [SerializeField]
    private UILabel m_LabelLevel;

    [SerializeField]
    private UILabel m_LabelArrayExp;
    [SerializeField]
    private UISprite m_SpriteExp;
    [SerializeField]
    private UITexture m_SpriteIcon;

    [SerializeField]
    private UILabel m_LabelGuide;
    [SerializeField]
    private TweenAlpha m_TweenAlpha;
    [SerializeField]
    private TweenScale m_TweenScale;
    [SerializeField]
    private GameObject m_Setting;
    [SerializeField]
    private GameObject m_Guide;

    /// <summary>
    /// Each subscription here is paired with a removal in OnDisable, so a handler added to one list
    /// and not the other would stay attached after the panel is disabled.
    /// </summary>
    void OnEnable()
    {
        Init();
        PlayerData.DelegateUpdateArrayExp += OnUpdateArrayExp;
        PlayerData.DelegateUpdateLevel += OnUpdateLevelExp;
        PlayerData.DelegateVIPLevelUp += OnMessageVIPLevelUp;
        PlayerData.DelegateUpdatePower += OnUpdateArribute;
        MessageDispatcher.msgUserSetFormationRes += OnUpdateArray;
        MessageDispatcher.msgSetBaseInfoRes += OnMsgSetBase;
        MessageDispatcher.msgUserdDataUpdata += OnMsgUpdateVIP;
        MessageDispatcher.msgSetSkillRes += OnMsgTalent;
        MessageDispatcher.msgNotifyPay +=OnMsgNotifyPay;
        CsharpSingleton<UICommom>.Instance.DelegateArrayChange += OnChangeArray;
        CsharpSingleton<UIManager>.Instance.OnCloseUI += ColseUIFlag;
        MTExtensions.SetActiveEx(m_Setting, false);
    }

    private void OnChangeArray()
    {
        Init();
    }
    /// <summary>
    /// The flag is ignored: closing any UI refreshes only the power label from PlayerData.
    /// </summary>
    private void ColseUIFlag(UIFlag flag)
    {
       
            m_LabelPower.SetTextEx(PlayerData.Instance.GetEctypeArrayPower().ToString());
        
    }
    void OnDisable()
    {
        PlayerData.DelegateUpdateArrayExp -= OnUpdateArrayExp;
        PlayerData.DelegateUpdateLevel -= OnUpdateLevelExp;
        PlayerData.DelegateVIPLevelUp -= OnMessageVIPLevelUp;
        PlayerData.DelegateUpdatePower -= OnUpdateArribute;
        MessageDispatcher.msgUserSetFormationRes -= OnUpdateArray;
        MessageDispatcher.msgSetBaseInfoRes -= OnMsgSetBase;
        MessageDispatcher.msgUserdDataUpdata -= OnMsgUpdateVIP;
        MessageDispatcher.msgSetSkillRes -= OnMsgTalent;
        MessageDispatcher.msgNotifyPay -= OnMsgNotifyPay;
        CsharpSingleton<UICommom>.Instance.DelegateArrayChange -= OnChangeArray;
        CsharpSingleton<UIManager>.Instance.OnCloseUI -= ColseUIFlag;
    }

    void Init()
    {
        ApplyVipShow(PlayerData.Instance.Vip);
        m_LabelPower.SetTextEx(PlayerData.Instance.GetEctypeArrayPower().ToString());
        m_LabelName.SetTextEx(PlayerData.Instance.Name);
        m_LabelLevel.SetTextEx("[ffc600]" + PlayerData.Instance.Level.ToString());

        m_SpriteIcon.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon(PlayerData.Instance.Head)));

        LevelupExp currentExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(PlayerData.Instance.Level);

        // With no table row for the current level, Init stops here, so the experience bar and the
        // guide text keep whatever they showed before.
        if (currentExp == null)
        {
            return;
        }

        LevelupExp nextExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(PlayerData.Instance.Level + 1);
        // No row for the next level means the cap is reached: the bar is drawn full and reads Max.
        if (nextExp == null)
        {
            m_SpriteExp.fillAmount = 1;
            m_LabelArrayExp.SetTextEx("Max");
        }
        else
        {
            // The exp is cast to int and multiplied by 1f so the division is done in float; for
            // example 30 exp against a row value of 120 gives a fill of 0.25.
            m_SpriteExp.fillAmount = (int)(PlayerData.Instance.RoleExp) * 1f / currentExp.ArrayExp;
            m_LabelArrayExp.SetTextEx(PlayerData.Instance.RoleExp.ToString() + "/" + currentExp.ArrayExp.ToString());
        }

        string guide = CsharpSingleton<DataLoad>.Instance.GetGuideText(PlayerData.Instance.Level);

        if (guide.IsNullOrBlank())
        {
            m_LabelGuide.SetActiveEx(false);
            m_Guide.SetActiveEx(false);
        }
        else
        {
            m_Guide.SetActiveEx(true);
            m_LabelGuide.SetActiveEx(true);
            m_LabelGuide.SetTextEx(guide);
            m_LabelGuide.width = 170;
        }

    }

    public void OnClick()
    {
        m_Setting.SetActiveEx(true);
    }

    void OnUpdateArrayExp(int oldExp, int newExp)
    {
        Init();
    }

    void OnUpdateLevelExp(int index, int oldLevel, int oldExp, int newLevel, int newExp)
    {
        // Only a negative index triggers a refresh; calls with an index of zero or more are
        // ignored by this panel.
        if (0 > index)
        {
            Init();
        }
    }

    void OnMessageVIPLevelUp(int level)
    {
        ApplyVipShow(level);
    }

    void OnUpdateArray(clientmsg.msgUserSetFormationRes msg)
    {
        // Formation replies for any formation other than the one stored as PvEArray leave the
        // panel unchanged.
        if (PlayerData.Instance.PvEArray == msg.formation_index)
        {
            Init();
        }
    }

    void OnUpdateArribute(int charId)
    {
        Init();
    }

    void OnMsgSetBase(clientmsg.msgSetBaseInfoRes msg)
    {
        // The head is written into PlayerData before Init, because Init reads the portrait from
        // PlayerData.Head.
        PlayerData.Instance.Head = (int)msg.head;
        Init();
    }

    void OnMsgUpdateVIP(clientmsg.msgUserdDataUpdata msg)
    {
        ApplyVipShow(PlayerData.Instance.Vip);
    }

    void OnMsgTalent(clientmsg.msgSetSkillRes msg)
    {
        Init();
    }

    void OnMsgNotifyPay(clientmsg.msgNotifyPay msg)
    {
        Init();
    }

    public void OnBtnVip()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Pay,true);
    }

    /// <summary>
    /// Shows the fixed MainSetting10 tip with the scale and alpha tweens restarted from their
    /// beginning. After 3 seconds, ChangeLabelText puts back the level guide, or hides the guide if
    /// there is none.
    /// </summary>
    public void BtnGuide()
    {
        m_Guide.SetActiveEx(true);
        m_TweenScale.ResetToBeginning();
        m_TweenAlpha.ResetToBeginning();
        m_TweenAlpha.enabled = true;
        m_TweenScale.enabled = true;
        m_LabelGuide.SetActiveEx(true);

        m_LabelGuide.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainSetting10"));
        Invoke("ChangeLabelText", 3);
    }

    void ChangeLabelText()
    {
        string guide = CsharpSingleton<DataLoad>.Instance.GetGuideText(PlayerData.Instance.Level);

        if (guide.IsNullOrBlank())
        {
            m_Guide.SetActiveEx(false);
            m_LabelGuide.SetActiveEx(false);
        }
        else
        {
            m_Guide.SetActiveEx(true);
            m_LabelGuide.SetTextEx(guide);
            m_LabelGuide.width = 170;
            m_LabelGuide.SetActiveEx(true);
        }
    }

    /// <summary>
    /// Levels of 15 or less, including zero and negatives, show the number on the small badge.
    /// Higher levels show the sprite named in that level's VIP row, scaled to 0.7. If the row is
    /// missing, the method returns and the badge shown before is kept.
    /// </summary>
    void ApplyVipShow(int vipLevel)
    {
        if (15 >= vipLevel)
        {
            m_SpriteVipBGMore.SetActiveEx(false);
            m_SpriteVipBGLess.SetActiveEx(true);
           
            m_LabelVipLess.SetTextEx(vipLevel.ToString());
        }
        else
        {
            VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(vipLevel);
            if (null == vip)
            {
                return;
            }
            m_SpriteVipBGLess.SetActiveEx(false);
            m_SpriteVipBGMore.SetActiveEx(true);
            m_SpriteVipMore.SetSpriteEx(vip.m_SuperVipName);
            m_SpriteVipMore.transform.localScale = 0.7f * Vector3.one;
         
        }
    }
}
