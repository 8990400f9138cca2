/*
 * Fills one attribute row with the icon, name and value from the attribute info table for the
 * given type. Crit, dodge and hit values are shown as percentages of 10000, and all other types as
 * whole numbers. Each value is prefixed with the table's colour code in brackets.
 */
using UnityEngine;


public class AttrIcon : MonoBehaviour
{
    [SerializeField]
    UISprite _SpriteIcon = null;
    [SerializeField]
    UILabel _LabelAttrName = null;
    [SerializeField]
    UILabel _LabelAttrValue = null;

    public void Init(AttrType type, float value)
    {
        var attr = DataLoad.Instance.GetAttrInfoData(type);
        if (null == attr)
        {
            // With no table row, the icon and labels keep whatever they showed before.
            return;
        }
        {
            _SpriteIcon.SetSpriteEx(attr.petIcon, true);
            _LabelAttrName.SetTextEx(attr.name);
            switch (type)
            {
                case AttrType.PhyCritHit:
                case AttrType.MagCritHit:
                case AttrType.Dodge:
                case AttrType.Hit:
                    _LabelAttrValue.SetTextEx("[" + attr.petColor + "]" + ToFormatAttributePer(value));
                    break;
                default:
                    _LabelAttrValue.SetTextEx("[" + attr.petColor + "]" + value.ToString("0"));
                    break;
            }
        }
    }

    /// <summary>
    /// 属性值百分数
    /// </summary>
    /// <param name="arrtValue"></param>
    /// <returns></returns>
    private string ToFormatAttributePer(float arrtValue)
    {
        float value = arrtValue / (float)10000;
        // Example: 1250 becomes 0.125 and shows as "12.5%" with one decimal, while 15000 takes the
        // "0%" branch and shows as "150%".
        return value.ToString(arrtValue < 10000 ? "0.0%" : "0%");
    }

    public void SetAttrNameColor(Color color)
    {
        _LabelAttrName.SetColorEx(color);
    }
}
