/*
 * Bet confirmation popup: Init reads the "EntryFee" rule as an int array of currency type and
 * amount, where type 1 is paid in Money and any other value in Diamond. It picks a description
 * depending on whether a bet already exists. BtnDownYes checks the race window and the balance
 * before sending the bet for the stored raceIndex; UI_HandbookingerEnter handles the reply. Both
 * buttons close the popup.
 */
using UnityEngine;
using clientmsg;

public class UI_HandbookingerPetLookUp : MonoBehaviour
{
    /// <summary>
    /// 宠物名
    /// </summary>
    [SerializeField]
    private UILabel m_labelName = null;
    /// <summary>
    /// 宠物军团长名与奖励概率
    /// </summary>
    [SerializeField]
    private UILabel m_labelRateandAward = null;
    /// <summary>
    /// 宠物头像
    /// </summary>
    [SerializeField]
    private HandbookingerIcon icon = null;

    [SerializeField]
    private UILabel m_LabelDes = null;
    /// <summary>
    /// 宠物下注时index
    /// </summary>
    private uint _Index = 0;

    //赛事下注类型
    private int[] costtype = null;

    public void Init(RacePet data)
    {
        // The fee is read again on every Init. With fewer than two values the method returns
        // before anything is set, so _Index keeps its previous entrant.
        costtype = JsonHelper.ToIntArray(DataLoad.Instance.GetRaceRuleText("EntryFee"));
        if (costtype.Length < 2)
        {
            return;
        }
        // A betMineIndex of 0 counts as no bet yet and gets the first-bet tips; another entrant
        // gets the change-bet tips. For the current bet the description is left as it was. With a
        // fee of {1, 500}, the gold tip is formatted with 500.
        if (HandbookingerData.Instance.todayData.betMineIndex == 0)
        {
            if (costtype[0]==1)
            {
                m_LabelDes.SetTextEx(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_HandbookingerPetLookUp1"),costtype[1]));
            }
            else
            {
                m_LabelDes.SetTextEx(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_HandbookingerPetLookUp2"), costtype[1]));
            }
        }
        else if (data.raceIndex != HandbookingerData.Instance.todayData.betMineIndex)
        {
            if (costtype[0]==1)
            {
                m_LabelDes.SetTextEx(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_HandbookingerPetLookUp3"), costtype[1]));
            }
            else
            {
                m_LabelDes.SetTextEx(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_HandbookingerPetLookUp4"), costtype[1]));
            }
        }
        // The icon is set before the pet lookup, so it updates even when the table has no entry.
        icon.Init((int)data.petTableID);
        Pet tempPet = DataLoad.Instance.GetPet((int)data.petTableID);
        if (tempPet == null)
        {
            return;
        }
        m_labelName.SetTextEx(data.petMasterName + DataLoad.Instance.GetClientTips("UI_HandbookingerPetLookUp5") + tempPet.Name);
        // The color tags show the diamond reward and the win rate (value divided by 100) in
        // different colors.
        m_labelRateandAward.SetTextEx("[4ee0ff]" + data.winDiamond + "[-][fff600]," + DataLoad.Instance.GetClientTips("UI_HandbookingerPetLookUp6") + data.winRate / 100 + "%[-]");
        _Index = data.raceIndex;
    }

    public void BtnDownYes()
    {
        // Check order: race window first, then the balance in the fee's currency. For example, a
        // fee of {2, 100} with 80 diamonds opens the diamond purchase box. The success tip appears
        // as soon as the request is sent, before any acknowledgment.
        if (DateTimeHelper.Now.TimeOfDay >= GlobalValue.TimePetRaceStartTime && DateTimeHelper.Now.TimeOfDay <= GlobalValue.TimePetRaceEndTime)
        {
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_HandbookingerPetLookUp7"), true, TipsType.None);
        }
        //判断货币
        else if (costtype[0] == 1 && (int)PlayerData.Instance.Money < costtype[1])
        {
            SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold);
        }
        else if (costtype[0] != 1 && (int)PlayerData.Instance.Diamond < costtype[1])
        {
            SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
        }
        else
        {
            NetMsg.Instance.SendReqBetRace(_Index);
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_HandbookingerPetLookUp8"), true, TipsType.None);
        }
        // Runs after every branch, so the popup closes whether or not a bet was sent.
        this.SetActiveEx(false);
    }

    public void BtnDownNo()
    {
        this.SetActiveEx(false);
    }

    /// <summary>
    /// Pads to two digits: 0 gives "00", 5 gives "05", 12 gives "12".
    /// </summary>
    private string SetShowMinutes(int minutes)
    {
        if (minutes == 0)
        {
            return "00";
        }
        else if (minutes < 10)
        {
            return "0" + minutes.ToString();
        }
        else
        {
            return minutes.ToString();
        }
    }
}
