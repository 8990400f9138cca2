// 宝物显示属性奖励界面中属性奖励item
//

using UnityEngine;
using NetMsg = clientmsg;

/// <summary>
/// One reward tier row, filled from a JewelWash table row: an item icon, a description label, a
/// progress bar and a count label.
/// </summary>
public class UI_JewelAwardIcon : MonoBehaviour
{
    #region 成员变量
    //道具icon
    [SerializeField]
    private ItemIcon m_ItemIcon;
    //道具icon之前数字
    [SerializeField]
    private UILabel m_LabelDes;
    //滑动进度条后数字
    [SerializeField]
    private UILabel m_LabelSliderNum;
    //滑动进度条
    [SerializeField]
    private UISprite m_SpriteSlider;
    #endregion

    #region 成员函数
    /// <summary>
    /// washid picks the table row, and rank picks which of the three Value/DiamondTotalMin/ItemID
    /// column sets is used. For any rank other than 1 to 3, the shown value and the threshold stay
    /// 0 and the item icon is not set.
    /// </summary>
    public void Init(int washid, int nownum, int rank, bool isEquip)
    {
        //通过洗练ID从表格里面找到数据
        JewelWash data_jewelWash = CsharpSingleton<DataLoad>.Instance.GetJewelWash(washid);
        if (null == data_jewelWash)
        {
            return;
        }
        //显示数值
        int destextvalue = 0;
        //max值
        int maxvalue = 0;
        switch (rank)
        {
            case 1:
                {
                    destextvalue = data_jewelWash.Value1;
                    maxvalue = data_jewelWash.DiamondTotalMin1;
                    m_ItemIcon.Init(data_jewelWash.ItemID1, 0, 0);
                }
                break;
            case 2:
                {
                    destextvalue = data_jewelWash.Value2;
                    maxvalue = data_jewelWash.DiamondTotalMin2;
                    m_ItemIcon.Init(data_jewelWash.ItemID2, 0, 0);
                }
                break;
            case 3:
                {
                    destextvalue = data_jewelWash.Value3;
                    maxvalue = data_jewelWash.DiamondTotalMin3;
                    m_ItemIcon.Init(data_jewelWash.ItemID3, 0, 0);
                }
                break;
            default:
                break;
        }
        //未达到最大数值
        if (nownum < maxvalue)
        {
            m_LabelDes.SetTextEx(ItemHelper.GetJewelAwardDesValue(data_jewelWash.AttType, destextvalue, "[8c8c8c]", 0));
            //置灰
            m_ItemIcon.SetIconToGray(true);
            //当前次数
            m_LabelSliderNum.SetTextEx(nownum + "/" + maxvalue);
            m_SpriteSlider.fillAmount = (float)nownum / maxvalue;
        }
        else
        {
            //显示
            if (isEquip)
            {
                m_LabelDes.SetTextEx(ItemHelper.GetJewelAwardDesValue(data_jewelWash.AttType, destextvalue, "[f6ff00]", 1));
                m_ItemIcon.SetIconToGray(false);
            }
            else
            {
                m_LabelDes.SetTextEx(ItemHelper.GetJewelAwardDesValue(data_jewelWash.AttType, destextvalue, "[8c8c8c]", 0));
                //置灰
                m_ItemIcon.SetIconToGray(true);
            }
            //当前次数
            m_LabelSliderNum.SetTextEx("Max");
            m_SpriteSlider.fillAmount = 1.0f;
        }
    }
    #endregion
}
