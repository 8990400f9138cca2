/*
 * Runs the farm screen. It switches between the main summary, the mine field panel and the product
 * panel, and shows mine and compose level and experience. It subscribes to farm and login events
 * in OnEnable and removes the same handlers in OnDisable. Update regains energy on the client from
 * the last recovery timestamp and the "EnergyRecover" interval, and pushes the new value to both
 * sub-panels. The static GetNextActionTime and IsFull read the same FarmData state for other
 * components.
 */
using UnityEngine;
using clientmsg;

public class UI_Farm : UIForm 
{
    [SerializeField] private UI_FarmField _FarmField;
    [SerializeField] private UI_FarmProduct _FarmProduct;
    [SerializeField] private Farm _Farm;

    [SerializeField] UILabel m_LabelAction;

    [SerializeField] UISprite m_SpriteMineSlider;
    [SerializeField] UISprite m_SpriteProductSlider;
    [SerializeField] UILabel m_LabelMineExp;
    [SerializeField] UILabel m_LabelProductExp;
    [SerializeField] UILabel m_LabelMineLevel;
    [SerializeField] UILabel m_LabelProductLevel;
    [SerializeField] GameObject MainInfo;
    [SerializeField] GameObject m_PetTip;

    [SerializeField] MineLevelUp _MineLevelUp;
    [SerializeField] ProduceLevelUp _ProduceLevelUp;

    void OnEnable()
    {
        CsharpSingleton<GuideAgent>.Instance.EnterModule("Valley");
        _Farm.On_BtnMine += BtnField;
        _Farm.On_BtnProduct += BtnProduct;
        // FarmData's events are static, so each handler added here is removed in OnDisable.
        // Without that, a disabled form would keep receiving calls.
        MessageDispatcher.ClientInit += ReLogin;
        _FarmProduct.DelegateProduceLevelUp += AckProduceLevelUp;

        FarmData.DelegateMineLevelUp += AckMineLevelUp;
        FarmData.DelegateRefreshAction += RefreshAction;
        Init();
    }

    void Init()
    {
        _MineLevelUp.SetActiveEx(false);
        _ProduceLevelUp.SetActiveEx(false);

        MainInfo.SetActiveEx(true);
        _FarmField.SetActiveEx(false);
        _FarmProduct.SetActiveEx(false);

        AckMineInfo();
        AckProductInfo();

        m_LabelAction.SetTextEx("[30ff00]" + CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy + "[-]/[fcff00]" + CsharpSingleton<DataLoad>.Instance.GetProduceNum("Energy") + "[-]");

        // When m_Navigation is set, the screen opens straight onto the mine field. BtnCloseField
        // clears the flag.
        if (CsharpSingleton<FarmData>.Instance.m_Navigation == true)
        {
            MainInfo.SetActiveEx(false);
            _FarmField.SetActiveEx(true);
            _FarmField.Init();
        }
    }

    void OnDisable()
    {
        CsharpSingleton<GuideAgent>.Instance.ExitModule("Valley");
        _Farm.On_BtnMine -= BtnField;
        _Farm.On_BtnProduct -= BtnProduct;
        MessageDispatcher.ClientInit -= ReLogin;
        _FarmProduct.DelegateProduceLevelUp -= AckProduceLevelUp;

        FarmData.DelegateMineLevelUp -= AckMineLevelUp;
        FarmData.DelegateRefreshAction -= RefreshAction;
    }

    public override void OnShowForm(object exData)
    {

    }

    void Update()
    {
        // The pet tip appears once SeekLeftTimes reaches 5.
        m_PetTip.SetActiveEx(CsharpSingleton<PetData>.Instance.SeekLeftTimes >= 5);
        // A zero timestamp means recovery has not started, and no energy is added.
        if(CsharpSingleton<FarmData>.Instance.m_ProduceInfo.lastRecoverTime != 0)
        {
            System.TimeSpan tSpan = DateTimeHelper.Now - DateTimeHelper.FromTimestamp(CsharpSingleton<FarmData>.Instance.m_ProduceInfo.lastRecoverTime);
            if(tSpan.TotalSeconds >= CsharpSingleton<DataLoad>.Instance.GetProduceNum("EnergyRecover"))
            {
                // Adds one point for each full interval that has passed. With an interval of 300
                // and 650 seconds elapsed, 650/300 is about 2.17, which casts to 2 points. Energy
                // is then capped at the "Energy" maximum.
                CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy += (uint)(tSpan.TotalSeconds / CsharpSingleton<DataLoad>.Instance.GetProduceNum("EnergyRecover"));
                if (CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy > CsharpSingleton<DataLoad>.Instance.GetProduceNum("Energy"))
                    CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy = (uint)CsharpSingleton<DataLoad>.Instance.GetProduceNum("Energy");

                // The timestamp is reset to now, so the next interval counts from this moment.
                CsharpSingleton<FarmData>.Instance.m_ProduceInfo.lastRecoverTime = (ulong)DateTimeHelper.ToTimestamp(DateTimeHelper.Now);

                if (tSpan.TotalSeconds / CsharpSingleton<DataLoad>.Instance.GetProduceNum("EnergyRecover") > 0)
                {
                    m_LabelAction.SetTextEx("[30ff00]" + CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy + "[-]/[fcff00]" + CsharpSingleton<DataLoad>.Instance.GetProduceNum("Energy") + "[-]");
                    // Both sub-panels are told about the change so their displays match the new
                    // energy.
                    _FarmField.SetAction();
                    _FarmProduct.SetAction();
                }
            }
        }
    }

    public void BtnCloseField()
    {
        // Closing the field also ends the guide step with the "Mine" and "Close" keys.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Mine", "Close");
        MainInfo.SetActiveEx(true);
        CsharpSingleton<FarmData>.Instance.m_Navigation = false;
        _FarmField.SetActiveEx(false);
        m_LabelAction.SetTextEx("[30ff00]" + CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy + "[-]/[fcff00]" + CsharpSingleton<DataLoad>.Instance.GetProduceNum("Energy") + "[-]");

        AckMineInfo();
    }
    public void BtnCloseProduct()
    {
        MainInfo.SetActiveEx(true);
        _FarmProduct.SetActiveEx(false);
        m_LabelAction.SetTextEx("[30ff00]" + CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy + "[-]/[fcff00]" + CsharpSingleton<DataLoad>.Instance.GetProduceNum("Energy") + "[-]");
        AckProductInfo();
    }
    void BtnField()
    {
        MainInfo.SetActiveEx(false);
        _FarmField.SetActiveEx(true);
        _FarmField.Init();
        _FarmProduct.SetActiveEx(false);
    }
    void BtnProduct()
    {
        MainInfo.SetActiveEx(false);
        _FarmProduct.SetActiveEx(true);
        _FarmProduct.Init();
        _FarmField.SetActiveEx(false);
    }

    void AckMineInfo()
    {
        uint lv = CsharpSingleton<FarmData>.Instance.m_MineInfo.level;
        float maxExp = 0;
        {
            // The experience table is indexed by level minus one. With [100, 250, 500], level 2
            // and exp 120, the bar fills to 0.48 and reads "120/250". Any level above the table
            // length shows "Max" and a full bar.
            var lstNum = CsharpSingleton<DataLoad>.Instance.GetProduceConditionNum("MineLevelExp");
            if (ListHelper.IsNullOrEmpty(lstNum))
                return;
            if (lv <= lstNum.Count)
            {
                maxExp = lstNum[(int)lv - 1];
                m_SpriteMineSlider.fillAmount = (float)CsharpSingleton<FarmData>.Instance.m_MineInfo.exp / maxExp;
                m_LabelMineExp.SetTextEx(CsharpSingleton<FarmData>.Instance.m_MineInfo.exp.ToString() + "/" + maxExp);
            }
            else
            {
                m_SpriteMineSlider.fillAmount = 1;
                m_LabelMineExp.SetTextEx("Max");
            }
        }
        {
            string szDes = CsharpSingleton<DataLoad>.Instance.GetProduceText("ProLevelName");
            if(szDes != null)
            {
                string[] szText = JsonHelper.ToStringArray(szDes);
                // The level name is shown only when the level falls inside the name array.
                if(szText.Length > 0 && CsharpSingleton<FarmData>.Instance.m_MineInfo.level <= szText.Length)
                {
                    m_LabelMineLevel.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Farm1") + szText[CsharpSingleton<FarmData>.Instance.m_MineInfo.level - 1]);
                }
            }


        }

    }
    void AckProductInfo()
    {
        {
            string szDes = CsharpSingleton<DataLoad>.Instance.GetProduceText("ProLevelName");
            if (szDes != null)
            {
                string[] szText = JsonHelper.ToStringArray(szDes);
                if (szText.Length > 0 && CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level <= szText.Length)
                {
                    m_LabelProductLevel.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Farm2") + szText[CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level - 1]);
                }
            }
        }
        // Works like AckMineInfo but uses the compose level and "ComposeLevelExp". Here the level
        // names are set before the table check, so they still update when the table is empty.
        int maxExp = 0;
        var lstNum = CsharpSingleton<DataLoad>.Instance.GetProduceConditionNum("ComposeLevelExp");
        if (ListHelper.IsNullOrEmpty(lstNum))
            return;
        if (CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level <= lstNum.Count)
        {
            maxExp = lstNum[(int)CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level - 1];
            m_SpriteProductSlider.fillAmount = (float)(CsharpSingleton<FarmData>.Instance.m_ComposeInfo.exp) / (float)maxExp;
            m_LabelProductExp.SetTextEx(CsharpSingleton<FarmData>.Instance.m_ComposeInfo.exp.ToString() + "/" + maxExp);
        }
        else
        {
            m_SpriteProductSlider.fillAmount = 1;
            m_LabelProductExp.SetTextEx("Max");
        }

    }

    public void CloseFarm()
    {
        SceneCommon.Instance.LoadMainCity();
    }

    void AckMineLevelUp(int oldLevel , int nowLevel)
    {
        _MineLevelUp.SetActiveEx(true);
        _MineLevelUp.Init(oldLevel,nowLevel);        
    }
    void AckProduceLevelUp(int oldLevel , int nowLevel)
    {
        _ProduceLevelUp.SetActiveEx(true);
        _ProduceLevelUp.Init(oldLevel,nowLevel);
    }

    /// <summary>
    /// After the client logs in again, the guide is hidden and produce, mine and compose info are
    /// requested from the server.
    /// </summary>
    void ReLogin(ClientInit msg)
    {
        CsharpSingleton<GuideAgent>.Instance.Hide();

        NetMsg.Instance.SendmsgReqProduceInfo();
        NetMsg.Instance.SendmsgReqMineInfo();
        NetMsg.Instance.SendmsgReqComposeInfo();
        
    }
    /// <summary>
    /// Returns DateTime.MinValue when no recovery timestamp exists. With an interval of 300 and a
    /// last recovery 200 seconds ago, the result is that time plus 300, which is 100 seconds from
    /// now. With 750 seconds elapsed, the ratio 2.5 is above 1. The base is then moved forward by
    /// (int)(300 × 2.5) = 750 seconds, to about now, and the result is about 300 seconds ahead.
    /// </summary>
    public static System.DateTime GetNextActionTime()
    {
        System.DateTime nextTime = System.DateTime.MinValue;
        if (CsharpSingleton<FarmData>.Instance.m_ProduceInfo.lastRecoverTime != 0)
        {
            System.TimeSpan spanInterval = new System.TimeSpan(0, 0, CsharpSingleton<DataLoad>.Instance.GetProduceNum("EnergyRecover"));
            System.DateTime lastRecover = DateTimeHelper.FromTimestamp(CsharpSingleton<FarmData>.Instance.m_ProduceInfo.lastRecoverTime);
            System.TimeSpan tSpan = (DateTimeHelper.Now - lastRecover);
            if (tSpan.TotalSeconds / CsharpSingleton<DataLoad>.Instance.GetProduceNum("EnergyRecover") > 1)
            {
                lastRecover += new System.TimeSpan(0, 0, (int)(CsharpSingleton<DataLoad>.Instance.GetProduceNum("EnergyRecover") * ((DateTimeHelper.Now - lastRecover).TotalSeconds / CsharpSingleton<DataLoad>.Instance.GetProduceNum("EnergyRecover"))));
            }
            nextTime = lastRecover + spanInterval;
        }

        return nextTime;
    }
    /// <summary>
    /// Energy counts as full when it equals the "Energy" maximum, or when no recovery timestamp is
    /// set.
    /// </summary>
    public static bool IsFull()
    {
        if(CsharpSingleton<FarmData>.Instance.m_ProduceInfo.lastRecoverTime == 0 || CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy == CsharpSingleton<DataLoad>.Instance.GetProduceNum("Energy") )
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Handler for FarmData.DelegateRefreshAction. It redraws only the energy label, showing
    /// current energy in green and the maximum in yellow.
    /// </summary>
    void RefreshAction()
    {
        m_LabelAction.SetTextEx("[30ff00]" + CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy + "[-]/[fcff00]" + CsharpSingleton<DataLoad>.Instance.GetProduceNum("Energy") + "[-]");
    }
}
