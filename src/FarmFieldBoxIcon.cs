/*
 * Draws one cell of the mine grid, checks a click against the level's dig limit, the energy cost
 * and adjacency, plays a hammer animation and then sends the dig request. While enabled it hears
 * every msgAckMine and acts only on the reply for its own grid number: it reveals the award, plays
 * the break animation and shows arrows toward diggable neighbours. FarmData supplies the shared
 * state and the CanBtn lock, which is cleared when a dig starts and set again when that cell's
 * reply arrives, so only one dig runs at a time. The owner assigns CanShowHammer,
 * DelegateCountLimit and HideAllIconTip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using clientmsg;

public class FarmFieldBoxIcon : MonoBehaviour
{
    [SerializeField]
    private UISprite m_SpriteBg;
    [SerializeField]
    private UISprite m_SpriteFieldIcon;
    [SerializeField]
    private GameObject m_SpriteArrTop;
    [SerializeField]
    private GameObject m_SpriteArrDown;
    [SerializeField]
    private GameObject m_SpriteArrRight;
    [SerializeField]
    private GameObject m_SpriteArrLeft;
    [SerializeField]
    private UISprite m_SpriteDetectLight;
    [SerializeField]
    private GameObject m_SpriteEffectLight;
    [SerializeField]
    private UISprite m_SpriteAward;
    [SerializeField]
    private GameObject m_Effect;
    [SerializeField]
    private UISprite m_SpriteEffect;
    [SerializeField]
    private UISprite m_SpriteHammerEffect;

    /// <summary>
    /// Grid number of this cell, set in Init. It is sent with the dig request and used to filter
    /// replies.
    /// </summary>
    private int _Index;

    /// <summary>
    /// Chooses both the idle stone sprite from BgName and the break sequence in ShowAnimation;
    /// value 2 is kept for the cell whose gridNum equals exploreGridNum.
    /// </summary>
    private int _BgIndex;

    /// <summary>
    /// Keeps ScaleEffect from shrinking m_Effect again when the same icon is initialised more than
    /// once.
    /// </summary>
    private bool _EffectScaled;

    /// <summary>
    /// Indexed by _BgIndex. Each FieldStar array starts with the matching BgName entry and is the
    /// frame list ShowAnimation plays for that index.
    /// </summary>
    string[] BgName = { "ston1"
                           , "ston2"
                           , "ston3"
                           , "ston4"};

    string[] FieldStar1 = { "ston1"
                               , "ston5"
                               , "ston6"};

    string[] FieldStar2 = { "ston2"
                               , "ston7"
                               , "ston8" };

    string[] FieldStar3 = { "ston3"
                               , "ston9"
                               , "ston10" };

    string[] FieldStar4 = { "ston4"
                               , "ston11"
                               , "ston12" };

    /// <summary>
    /// Frames looped at 0.2 s on the explore cell; the names run up to the last frame and then back
    /// down.
    /// </summary>
    string[] LightName = { "tx_UI_shan011"
                                , "tx_UI_shan012"
                                , "tx_UI_shan013"
                                , "tx_UI_shan014"
                                , "tx_UI_shan015"
                                , "tx_UI_shan016"
                                , "tx_UI_shan015"
                                , "tx_UI_shan014"
                                , "tx_UI_shan013"
                                , "tx_UI_shan012" };

    string[] HammerEffect = { "tx_UI_bao011"
                                , "tx_UI_bao012"
                                , "tx_UI_bao013"
                                , "tx_UI_bao014"
                                , "tx_UI_bao015"
                                , "tx_UI_bao016"};

    /// <summary>
    /// Called with true when the hammer starts and with false after the delay, passing this icon.
    /// </summary>
    public delegate void ControlHammer(bool value, FarmFieldBoxIcon icon);

    public ControlHammer CanShowHammer;

    public delegate void CountLimit();

    /// <summary>
    /// Called when exploitCount has reached the limit for the current mine level.
    /// </summary>
    public CountLimit DelegateCountLimit;

    public delegate void HideAllTip(FarmFieldBoxIcon icon);

    public HideAllTip HideAllIconTip;

    /// <summary>
    /// Every enabled icon subscribes, so each dig reply reaches all cells, and AckMine filters by
    /// grid number.
    /// </summary>
    void OnEnable()
    {
        MessageDispatcher.msgAckMine += AckMine;
    }

    void OnDisable()
    {
        MessageDispatcher.msgAckMine -= AckMine;
    }

    public void Init(clientmsg.MineGrid data)
    {
        // Every overlay is hidden first, so an icon that is initialised again starts from a blank
        // state.
        HideArr();
        m_Effect.SetActiveEx(false);
        if (!_EffectScaled)
        {
            ScaleEffect(m_Effect, 0.3f);
            _EffectScaled = true;
        }
        m_SpriteHammerEffect.SetActiveEx(false);
        m_SpriteEffect.SetActiveEx(false);
        m_SpriteDetectLight.SetActiveEx(false);
        m_SpriteAward.SetActiveEx(false);
        _Index = (int)data.gridNum;
        m_SpriteFieldIcon.SetActiveEx(true);
        // The down arrow normally sits below the cell. Before the first dig it moves above cell 1
        // to point at it, because only that cell can be dug then.
        m_SpriteArrDown.transform.localPosition = new Vector3(1, -47, 0);

        if (FarmData.Instance.IsFirstOpen()==false && data.gridNum==1)
        {
            m_SpriteArrDown.transform.localPosition = new Vector3(1, 53, 0);
            m_SpriteArrDown.SetActiveEx(true);
        }

        // An exploited cell shows the opened background with no stone, plus the award icon when
        // awardIndex maps to an award.
        if (data.exploit == true)
        {
            m_SpriteDetectLight.SetActiveEx(false);
            m_SpriteEffectLight.SetActiveEx(false);
            m_SpriteFieldIcon.SetActiveEx(false);
            m_SpriteBg.SetSpriteEx("zyd",true);
            m_SpriteBg.transform.localPosition = new Vector3(12.2f,12.2f,0);

            FieldAward _FieldAward=DataLoad.Instance.GetMineAward((int)data.awardIndex);

            if (_FieldAward != null)
            {
                m_SpriteAward.SetActiveEx(true);
                m_SpriteAward.SetSpriteEx(_FieldAward.Icon,true);
            }
        }
        else
        {
            m_SpriteBg.SetSpriteEx("zyd1", true);


            // The explore cell gets _BgIndex 2, the detect animation, a light after 0.2 s, a
            // looping light sequence and m_Effect after 0.5 s.
            if (data.gridNum==FarmData.Instance.m_MineInfo.exploreGridNum)
            {
                _BgIndex = 2;
                ShowDetectAnimation();
                Invoke("ShowLight", 0.2f);
                m_SpriteEffect.SetActiveEx(true);
                UISpriteSequences.PlayLoop(m_SpriteEffect, LightName, 0.2f);
                StartCoroutine(ShowEffectLight(0.5f));
                
            }
            else
            {
                // Draws 0, 1 or 3: the int overload of Random.Range excludes 4, and 2 is drawn
                // again because the explore cell owns it.
                do
                {
                    _BgIndex = Random.Range(0, 4);
                } while (_BgIndex == 2);

                if (_BgIndex < BgName.Length && _BgIndex >= 0)
                {
                    m_SpriteFieldIcon.SetSpriteEx(BgName[_BgIndex], true);
                }
            }
        }
    }

    IEnumerator ShowLight2(float time, UISprite m_sprie)
    {
        yield return new WaitForSeconds(time);
        UISpriteSequences.PlayLoop(m_sprie, LightName, 0.2f);
    }

    void ShowLight()
    {
        m_SpriteDetectLight.SetActiveEx(true);
    }

    /// <summary>
    /// Checks run in this order, and the first failure ends the click: the CanBtn lock, the dig
    /// count limit, the energy cost, then the position. Both limits come from per-level tables
    /// whose ItemID equals the mine level. If no row matches, the value stays 0, so the count check
    /// always fails and the energy check always passes.
    /// </summary>
    public void BtnClick()
    {
        if (FarmData.Instance.CanBtn == false)
        {
            return;
        }

        int conditionNum = 0;
        List<ItemDrop> conditionItem = new List<ItemDrop>(DataLoad.Instance.GetProduceCondition("MineCount"));

        if (ListHelper.IsNullOrEmpty(conditionItem))
        {
            return;
        }

        foreach (var child in conditionItem)
        {
            if (child.ItemID == FarmData.Instance.m_MineInfo.level)
            {
                conditionNum = child.ItemNum;
                break;
            }
        }

        if (FarmData.Instance.m_MineInfo.exploitCount >= conditionNum)
        {
            if (DelegateCountLimit != null)
            {
                DelegateCountLimit();
            }
            return;
        }

        int conditionEnergyNum = 0;

        List<ItemDrop> conditionEnergyItem = new List<ItemDrop>(DataLoad.Instance.GetProduceCondition("MineEnergy"));

        if (ListHelper.IsNullOrEmpty(conditionEnergyItem))
        {
            return;
        }

        foreach (var child in conditionEnergyItem)
        {
            if (child.ItemID == FarmData.Instance.m_MineInfo.level)
            {
                conditionEnergyNum = child.ItemNum;
                break;
            }
        }

        // With too little energy, the click turns into the energy purchase flow instead of a dig.
        if (conditionEnergyNum > FarmData.Instance.m_ProduceInfo.energy)
        {
            FarmData.Instance.IsBuyAction();
            return;
        }

        // While no cell is exploited, only cell 1 may be dug.
        if (FarmData.Instance.IsFirstOpen() == false)
        {       
            if (_Index != 1)
            {// 首次进入关卡不能点击任何关卡
                SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("FarmFieldBoxIcon1"));
            }
            else
            {
                FarmData.Instance.CanBtn = false;
                StartCoroutine(ShowHammer(0.8f));
            }
        }
        else
        {
            // After the first dig, the clicked cell must be unexploited and a direct neighbour of
            // lastExploitGridNum in the same row or column; any other cell shows the
            // FarmFieldBoxIcon3 tip.
            if (FarmData.Instance.isPointOpen(_Index))
            {
                SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("FarmFieldBoxIcon2"));
            }
            else
            {
                if (_Index == FarmData.Instance.m_MineInfo.lastExploitGridNum - 1)
                {
                    // Clicked cell is to the left of the last dug cell. It is rejected when that
                    // cell starts a row, because index minus 1 would then be the end of the row
                    // above. Example: last dug 6, clicked 5 gives the tip.
                    if (FarmData.Instance.m_MineInfo.lastExploitGridNum != 1
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 6
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 11
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 16
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 21)
                    {
                        ShowHammer();
                    }
                    else
                    {
                        SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("FarmFieldBoxIcon3"));
                        return;
                    }

                }else if (_Index == FarmData.Instance.m_MineInfo.lastExploitGridNum + 1)
                {
                    // Clicked cell is to the right; it is rejected when the last dug cell ends a
                    // row, for example last 5 and clicked 6.
                    if (FarmData.Instance.m_MineInfo.lastExploitGridNum != 5
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 10
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 15
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 20
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 25)
                    {
                        ShowHammer();
                    }
                    else
                    {
                        SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("FarmFieldBoxIcon3"));
                        return;
                    }
                }
                else if (_Index == FarmData.Instance.m_MineInfo.lastExploitGridNum - 5)
                {
                    // Clicked cell is above; it is rejected when the last dug cell is in the top
                    // row.
                    if (FarmData.Instance.m_MineInfo.lastExploitGridNum != 1
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 2
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 3
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 4
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 5)
                    {
                        ShowHammer();
                    }
                    else
                    {
                        SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("FarmFieldBoxIcon3"));
                        return;
                    }
                }

                else if (_Index == FarmData.Instance.m_MineInfo.lastExploitGridNum + 5)
                {
                    // Clicked cell is below; it is rejected when the last dug cell is in the
                    // bottom row.
                    if (FarmData.Instance.m_MineInfo.lastExploitGridNum != 21
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 22
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 23
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 24
                        && FarmData.Instance.m_MineInfo.lastExploitGridNum != 25)
                    {
                        ShowHammer();
                    }
                    else
                    {
                        SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("FarmFieldBoxIcon3"));
                        return;
                    }
                }
                else
                {
                    SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("FarmFieldBoxIcon3"));
                }
            }
        }

    }

    void ShowHammer()
    {
        // Locks further clicks before the hammer starts; AckMine releases the lock.
        FarmData.Instance.CanBtn = false;
        StartCoroutine(ShowHammer(0.8f));
    }

    IEnumerator ShowEffectLight(float time)
    {
        yield return new WaitForSeconds(time);
        m_Effect.SetActiveEx(true);
    }

    /// <summary>
    /// Plays the hammer for the given delay, then sends the dig request. CanShowHammer is also
    /// called after the wait when it is assigned.
    /// </summary>
    IEnumerator ShowHammer(float time)
    {
        if (CanShowHammer != null)
        {
            CanShowHammer(true, this);
            m_SpriteHammerEffect.SetActiveEx(true);
            UISpriteSequences.PlaySequencesHammerEffect(m_SpriteHammerEffect, HammerEffect, 0.18f);
        }

        yield return new WaitForSeconds(time);
       
        if (CanShowHammer != null)
        {
            CanShowHammer(false, this);
        }
        // The dig request goes out only after the wait, using this cell's grid number.
        NetMsg.Instance.SendmsgReqMine((uint)_Index);
    }

    void RefreshFieldIcon()
    {
    }

    public void HideArr()
    {
        m_SpriteArrDown.SetActiveEx(false);
        m_SpriteArrTop.SetActiveEx(false);
        m_SpriteArrLeft.SetActiveEx(false);
        m_SpriteArrRight.SetActiveEx(false);
    }

    /// <summary>
    /// Runs on every icon for every dig reply. The grid match limits the reveal, the arrows and the
    /// release of the CanBtn lock to the dug cell.
    /// </summary>
    void AckMine(clientmsg.msgAckMine msg)
    {
        if (msg.mineGrid.gridNum==_Index)
        {
            m_SpriteAward.SetActiveEx(false);
            // The award comes from the reply's awardIndex. A sound plays only when an award
            // exists, and ShowAnimation is told whether one was found.
            FieldAward _FieldAward = DataLoad.Instance.GetMineAward((int)msg.mineGrid.awardIndex);

            if (_FieldAward != null)
            {
                m_SpriteAward.SetActiveEx(true);
                m_SpriteAward.SetSpriteEx(_FieldAward.Icon, true);
                NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("daojuchuxian"));
            }

            ShowAnimation(_FieldAward!=null);
            HideArr();
            // Arrows are worked out again after 0.2 s from FarmData.WhichWayCanPass for the dug
            // cell.
            StartCoroutine(ShowArr(0.2f, (int)msg.mineGrid.gridNum));

            if (msg.mineGrid.gridNum ==FarmData.Instance.m_MineInfo.exploreGridNum)
            {
                m_SpriteDetectLight.SetActiveEx(false);
            }

            FarmData.Instance.CanBtn = true;

            if (HideAllIconTip!=null)
            {
                HideAllIconTip(this);
            }
        }

        // Checked outside the grid match. Only the explore cell turned on m_SpriteEffect in Init,
        // and it turns off once that cell is dug.
        if (msg.mineGrid.gridNum == FarmData.Instance.m_MineInfo.exploreGridNum)
        {
            m_SpriteEffect.SetActiveEx(false);
        }
    }

    /// <summary>
    /// Moves the down arrow back below the cell, undoing the first-dig position, then maps
    /// direction codes 1 to 4 to the left, right, top and bottom arrows.
    /// </summary>
    IEnumerator ShowArr(float time,int index)
    {
        m_SpriteArrDown.transform.localPosition = new Vector3(1, -47, 0);
        yield return new WaitForSeconds(time);
        List<int> wayPoint = new List<int>(FarmData.Instance.WhichWayCanPass(index));

        if (ListHelper.IsNullOrEmpty(wayPoint) == false)
        {
            if (wayPoint.Contains(1))
            {
                m_SpriteArrLeft.SetActiveEx(true);
            }
            if (wayPoint.Contains(2))
            {
                m_SpriteArrRight.SetActiveEx(true);
            }
            if (wayPoint.Contains(3))
            {
                m_SpriteArrTop.SetActiveEx(true);
            }
            if (wayPoint.Contains(4))
            {
                m_SpriteArrDown.SetActiveEx(true);
            }
        }
    }

    public void ShowArrTip(int index)
    {
        // Uses the same code-to-arrow mapping as ShowArr, with no delay and no reset of the down
        // arrow position.
        List<int> wayPoint = new List<int>(FarmData.Instance.WhichWayCanPass(index));
        if (ListHelper.IsNullOrEmpty(wayPoint) == false)
        {
            if (wayPoint.Contains(1))
            {
                m_SpriteArrLeft.SetActiveEx(true);
            }
            if (wayPoint.Contains(2))
            {
                m_SpriteArrRight.SetActiveEx(true);
            }
            if (wayPoint.Contains(3))
            {
                m_SpriteArrTop.SetActiveEx(true);
            }
            if (wayPoint.Contains(4))
            {
                m_SpriteArrDown.SetActiveEx(true);
            }
        }
    }

    void ShowAnimation(bool y)
    {
        // This local array hides the BgName field and holds the frames of the background break
        // sequence.
        string[] BgName ={"zyd1"
                             ,"zyd2"
                             ,"zyd"};

        // The stone sequence follows _BgIndex; a value outside 0 to 3 plays no stone sequence, but
        // the background sequence still runs.
        switch (_BgIndex)
        {
                 case 0:
                UISpriteSequences.PlaySequences(m_SpriteFieldIcon, m_SpriteEffectLight, FieldStar1, 0.05f);
                break;
                 case 1:
                UISpriteSequences.PlaySequences(m_SpriteFieldIcon, m_SpriteEffectLight, FieldStar2, 0.05f);
                break;
                 case 2:
                UISpriteSequences.PlaySequences(m_SpriteFieldIcon, m_SpriteEffectLight, FieldStar3, 0.05f);
                break;
                 case 3:
                UISpriteSequences.PlaySequences(m_SpriteFieldIcon, m_SpriteEffectLight, FieldStar4, 0.05f);
                break;
        }

        UISpriteSequences.PlaySequencesSingle(m_SpriteBg, m_SpriteAward, BgName, 0.05f, y);
    }

    void ShowDetectAnimation()
    {
        // Shows the first BgName stone; after 1.5 s the wait coroutine switches it to the third
        // and turns on the detect light.
        m_SpriteFieldIcon.SetSpriteEx("ston1", true);
        StartCoroutine(wait(1.5f));
    }

    IEnumerator wait(float time)
    {
        yield return new WaitForSeconds(time);
        m_SpriteFieldIcon.SetSpriteEx("ston3", true);
        m_SpriteDetectLight.SetActiveEx(true);
    }

    /// <summary>
    /// Scales the transform and also the particle start size and speed, because scaling the
    /// transform alone does not shrink particles. Init scales by 0.3 only the first time it runs.
    /// </summary>
    void ScaleEffect(GameObject objEffect, float scale)
    {
        if (null == objEffect)
        {
            return;
        }

        TransformExtensions.MulLocalScale(objEffect, scale);

        foreach (ParticleSystem child in objEffect.GetComponentsInChildren<ParticleSystem>(true))
        {
            child.startSize *= scale;
            child.startSpeed *= scale;
        }
    }
}
