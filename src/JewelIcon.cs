/*
 * Draws one jewel slot: the background and mark sprites come from the jewel's type, and the icon,
 * name and level come from DataLoad and the caller. A slot can instead show lock text for a level
 * or star requirement, or hide its icon. Clicks go out through two delegates, BtnDown with the
 * type id and ShowDetail with the jewel id, and each also ends its own guide step.
 */
using UnityEngine;

public class JewelIcon : MonoBehaviour
{
    public delegate void BtnClick(int TypeID);

    public delegate void BtnDetialDown(int jewelID);

    [SerializeField]
    private UISprite m_SpriteBG;

    [SerializeField]
    private UISprite m_SpriteIcon;

    [SerializeField]
    private UILabel m_LabelLevel;

    [SerializeField]
    private UILabel m_LabelLock;

    [SerializeField]
    private UISprite m_EquipMark;

    [SerializeField]
    private UILabel m_LabelName;

    public BtnClick OnJewelIconClick;

    public BtnDetialDown OnDetailClick;

    private int JewelID;

    private int TypeID;

    public void Init(int id, int level, bool isEquip = false)
    {
        // These run before the lookup, so an unknown id still hides the lock text and shows the
        // icon, while the old sprites and ids remain.
        m_LabelLock.SetActiveEx(false);
        m_SpriteIcon.SetActiveEx(true);

        // 宝石信息
        Jewel itemInfo = CsharpSingleton<DataLoad>.Instance.GetJewelData(id);
        if (null == itemInfo)
        {
            return;
        }

        // The background follows the jewel type, and SetEquipMark below picks the mark sprite by
        // type, while isEquip only controls whether the mark is visible.
        m_SpriteBG.SetSpriteEx(SetBG(CsharpSingleton<DataLoad>.Instance.GetJewelData(id).JewelType), true);
        m_SpriteIcon.SetSpriteEx(CsharpSingleton<DataLoad>.Instance.GetJewelData(id).IconName, true);
        JewelID = id;
        m_LabelLevel.SetTextEx("lv." + level);
        TypeID = CsharpSingleton<DataLoad>.Instance.GetJewelData(id).JewelType;
        m_EquipMark.SetActiveEx(isEquip);
        m_LabelName.SetTextEx((CsharpSingleton<DataLoad>.Instance.GetJewelData(id).ItemName));
        SetEquipMark(CsharpSingleton<DataLoad>.Instance.GetJewelData(id).JewelType);
    }

    private static string SetBG(int type)
    {
        // Types outside 1 to 6 return an empty sprite name.
        string spriteName = string.Empty;
        switch (type)
        {
            case 1:
                spriteName = "groove2";
                break;
            case 2:
                spriteName = "groove1";
                break;
            case 3:
                spriteName = "groove3";
                break;
            case 4:
                spriteName = "groove5";
                break;
            case 5:
                spriteName = "groove4";
                break;
            case 6:
                spriteName = "groove6";
                break;
        }
        return spriteName;
    }

    private void SetEquipMark(int type)
    {
        // Types 1 and 4 share one mark, 2 and 5 share another, and every other type, including 3
        // and 6, uses the third.
        if (type == 1 || type == 4)
        {
            m_EquipMark.SetSpriteEx("groove9", false);
        }
        else if (type == 2 || type == 5)
        {
            m_EquipMark.SetSpriteEx("groove8", false);
        }
        else
        {
            m_EquipMark.SetSpriteEx("groove7", false);
        }
    }

    public void SetLock(int lv)
    {
        m_LabelLock.SetActiveEx(true);
        // The lock text fills the required level into a client tip template; SetStarLock does the
        // same with a star count.
        m_LabelLock.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityDifficulty2"), lv));
    }

    public void SetStarLock(int star)
    {
        m_LabelLock.SetActiveEx(true);
        m_LabelLock.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("JewelIcon1"), star));
    }

    public void SetIconNotShow()
    {
        // Hides both the icon and the lock text, leaving only the background.
        m_SpriteIcon.SetActiveEx(false);
        m_LabelLock.SetActiveEx(false);
    }

    public void BtnDown()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "JewelSlot1Open");
        if (OnJewelIconClick != null)
        {
            // TypeID comes from Init or from SetTypeID, so a slot with no jewel can still report
            // its type.
            OnJewelIconClick(TypeID);
        }
    }

    public void ShowDetail()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "JewelSlot1Left");
        if (OnDetailClick != null)
        {
            OnDetailClick(JewelID);
        }
    }

    public void SetTypeID(int typeID)
    {
        TypeID = typeID;
    }
}
