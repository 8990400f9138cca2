/*
 * One entry in the battle-failure advice list. Init copies a rule's icon, advice and description
 * into the widgets and remembers its type, and OnIconClick uses that type to return to the main
 * city and open the screen that deals with it.
 */
using UnityEngine;

public class UI_BattleFailPathIcon : MonoBehaviour {

    [SerializeField]
    private UISprite _Spriteicon;
    [SerializeField]
    private UILabel _LabelDescribe;
    [SerializeField]
    private UILabel _LabelAdvice;

    private FailRuleType _RuleType;

    public FailRuleType RuleType
    {
        get { return _RuleType; }
    }


    #region 初始化
    public void Init(BattleFailRule rule)
    {
        if (rule == null)
        {
            return;
        }
        _RuleType = rule.Type;
        _Spriteicon.SetSpriteEx(rule.Icon, true);
        // Rule text stores line breaks as a backslash followed by n, and these are turned into
        // real newlines here.
        _LabelAdvice.SetTextEx(rule.Advice.Replace("\\n","\n"));
        _LabelDescribe.SetTextEx(rule.Describe.Replace("\\n","\n"));
    }
    #endregion

    #region 按钮点击
    /// <summary>
    /// LoadMainCity runs before the switch for every type, including finger operation, which opens
    /// nothing further. Most equipment and skill types open the formation screen. Hero star needs
    /// the current master hero's index and stops if there is none.
    /// </summary>
    public void OnIconClick()
    {
        SceneCommon.Instance.LoadMainCity();
        switch (_RuleType)
        {
            case FailRuleType.HeroGacha:
                SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Gacha, null);
                break;
            case FailRuleType.SkillLearn:
                SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Embattle, new EmbattleOpenData(true, -1, 0));
                break;
            case FailRuleType.HeroStar:
                CHero hero = PlayerData.Instance.GetMasterEctype();
                if (hero == null)
                {
                    return ;
                }
                SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Star, (int)hero.Index);
                break;
            case FailRuleType.EquipEnchant:
                SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Embattle, new EmbattleOpenData(true, -1, 0));
                break;
            case FailRuleType.EquipeCollection:
                SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Embattle, new EmbattleOpenData(true, -1, 0));
                break;
            case FailRuleType.EquipeStrenth:
                SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Embattle, new EmbattleOpenData(true, -1, 0));
                break;

            case FailRuleType.FingerOperate:
                break;
            case FailRuleType.SetCollection:
                {
                    SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Embattle, new EmbattleOpenData(true, -1, 0));
                }
                break;
            case FailRuleType.TalentSet:
                // Talent advice opens the profession screen with the argument 2.
                SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Profession, 2);
                break;
        }
    }
    #endregion

}
