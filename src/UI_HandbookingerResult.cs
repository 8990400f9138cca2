/*
 * Shows the result of a pet race guess from HandbookingerData, for yesterday when mark is 0 and
 * for today with any other mark. Init looks for the race pet whose raceIndex equals the player's
 * bet index. If it finds one, it shows that pet's rank, its rank-based award and its 3D model. If
 * none matches, it shows the first-place pet with its diamond award in the no-choice group
 * instead. In both cases the loop grid is then filled with every race pet, one icon per entry.
 */
using UnityEngine;
using System.Collections.Generic;
using clientmsg;

public class UI_HandbookingerResult : MonoBehaviour
{
    ///昨日今日参考对象
    [SerializeField]
    private GameObject m_TittleObj;
    //标题
    [SerializeField]
    private UILabel m_LabelChoosePetRankNum;
    //选择宠物名次
    [SerializeField]
    private UILabel m_LabelAwardNum;
    //竞猜奖励数量
    [SerializeField]
    private UI_HandbookingerResultGrid m_Grid;
    //指定宠物格子

    [SerializeField]
    private UISprite m_SpriteAward;
    //奖励属性图标
    [SerializeField]
    private GameObject m_AwardLabelObj;
    //奖励显示父对象
    [SerializeField]
    private GameObject m_AwardNone;
    //无奖励

    [SerializeField]
    private GameObject m_PetRoot;
    //选择宠物对象父对象

    [SerializeField]
    private GameObject NoChoose;
    //没有选择竞猜物体
    [SerializeField]
    private UISprite m_SpriteAwardNoChoose;
    //没选择的奖励属性图标
    [SerializeField]
    private UILabel m_LabelAwardNumNochoose;    
    //没选择的奖励数量

    [SerializeField]
    private PlayerScrutinizeControl m_PlayerControl;//检视玩家控制

    public void Init(int mark)
    {
        bool result = false;
        // The title object shows only for yesterday's result.
        m_TittleObj.SetActiveEx(mark == 0);
        List<RacePet> lst = new List<RacePet>();
        long baseMineIndex = -1;
        if (mark == 0)
        {
            lst.AddRange(HandbookingerData.Instance.yesterdayData.dicRacePet.Values);
            baseMineIndex = HandbookingerData.Instance.yesterdayData.betMineIndex;
        }
        else
        {
            // Without today's data the panel is left unchanged.
            if (HandbookingerData.Instance.todayData == null)
                return;
            lst.AddRange(HandbookingerData.Instance.todayData.dicRacePet.Values);
            baseMineIndex = HandbookingerData.Instance.todayData.betMineIndex;
        }

        foreach (var item in lst)
        {
            if (item.raceIndex == baseMineIndex)
            {
                m_LabelChoosePetRankNum.SetTextEx(item.rank.ToString());
                SetSpriteAward(item);


                Pet pet = DataLoad.Instance.GetPet((int)item.petTableID);
                if (pet != null)
                {
                    InitAvactar(pet);
                }
                result = true;
                break;
            }
        }
        // Reached when no pet's raceIndex equals the bet index.
        if(!result)
        {
            foreach (var item in lst)
            {
                
                if (item.rank == 1)
                {
                    //默认取第一
                    m_AwardLabelObj.SetActive(false);
                    m_AwardNone.SetActive(false);
                    NoChoose.SetActive(true);
                    m_SpriteAwardNoChoose.SetSpriteEx("zuanshi");
                    m_LabelAwardNumNochoose.SetTextEx(item.winDiamond.ToString());

                    Pet pet = DataLoad.Instance.GetPet((int)item.petTableID);
                    if (pet != null)
                    {
                        InitAvactar(pet);
                    }
                }
            }
        }
        InitPlayer(lst);
    }

    /// <summary>
    /// 宠物属性奖励类型
    /// </summary>
    private void SetSpriteAward(RacePet item)
    {
        NoChoose.SetActive(false);
        // Ranks 1 to 3 show an award icon and amount: rank 1 pays winDiamond, rank 2 winGold and
        // rank 3 winCabbage. Ranks above 3 show the no-award object.
        m_AwardLabelObj.SetActiveEx(item.rank <= 3);
        m_AwardNone.SetActiveEx(item.rank > 3);
        if (item.rank == 1)
        {
            m_SpriteAward.SetSpriteEx("zuanshi");
            m_LabelAwardNum.SetTextEx(item.winDiamond.ToString());
        }
        if (item.rank == 2)
        {
            m_SpriteAward.SetSpriteEx("jinbi");
            m_LabelAwardNum.SetTextEx(item.winGold.ToString());
        }
        if (item.rank == 3)
        {
            m_SpriteAward.SetSpriteEx("food1");
            m_LabelAwardNum.SetTextEx(item.winCabbage.ToString());
        }
    }

    private void InitPlayer(List<RacePet> lst)
    {
        // The grid receives its own copy of the list.
        List<RacePet> tempLst = new List<RacePet>(lst);
        m_Grid.Init(tempLst, InitItem);
    }
    private void InitItem(UI_HandbookingerResultIcon icon, RacePet data)
    {
        if (null == icon)
        {
            return;
        }
        icon.Init(data);
    }

    private void InitAvactar(Pet data)
    {
        // Children are copied into a list first, so the destroy loop does not walk the hierarchy
        // it is changing; the old models disappear only at the end of the frame.
        List<Transform> toclear = new List<Transform>(m_PetRoot.transform.GetSelfChildren());
        foreach (var item2 in toclear)
        {
            GameObject.Destroy(item2.gameObject);
        }

        GameObject model = PSLoadPrefab.Instance.InstantiateModel(data.Model);
        model.transform.parent = m_PetRoot.transform;

        model.transform.localPosition = new Vector3(0, 0, 0);
        model.transform.localEulerAngles = new Vector3(0, 0, 0);
        // The model sits at the root's origin with no rotation and a uniform scale taken from the
        // pet table, and then becomes the target of the inspect control.
        model.transform.localScale = new Vector3(data.Scale,data.Scale,data.Scale);
        m_PlayerControl.InitScrutinize(model.transform);
    }

}
