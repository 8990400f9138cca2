/*
 * Shows another player's line-up for either the arena or the ectype type. Init copies the chosen
 * formation dictionary into m_Formation, and InitArray sorts it by hero position, fills up to five
 * head icons and records each slot's ArrayPos in PosList. The selected ArrayPos picks the current
 * formation through the Formation property, which drives the equipment icons, job sprite, power
 * label and the 3D avatar with its wing and amulet effect. Init must run first because it sets
 * m_PlayerInfo, _type and m_Formation, and PosList must be filled before SelectArrayPos or BtnHero
 * index into it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class UI_LookFormationEquip : MonoBehaviour
{
    [SerializeField]
    private ItemIcon Helmet;
    [SerializeField]
    private ItemIcon Shoulder;
    [SerializeField]
    private ItemIcon Armor;
    [SerializeField]
    private ItemIcon Shoes;
    [SerializeField]
    private ItemIcon Necklace;
    [SerializeField]
    private ItemIcon Weapon;
    [SerializeField]
    private ItemIcon Ring;
    [SerializeField]
    private ItemIcon Amulet;//神器



    //选择阵法切换
    [SerializeField]
    List<HeroHeadIcon> HeadList = new List<HeroHeadIcon>();
    [SerializeField]
    private GameObject m_AvatarRoot;


    [SerializeField]
    private GameObject _effecGo;
    //角色
    [SerializeField]
    private GameObject m_CharacterCamera;
	
	//角色特效
	[SerializeField]
	private GameObject m_texiao;
    //点击查看的角色是谁
    [SerializeField]
    private PlayerScrutinizeControl m_PlayerControl;
    //点击查看的角色数据
    private CPlayer m_PlayerInfo;
    //人物
    private GameObject Avatar;
    //主站标记
    [SerializeField]
    private List<UISprite> m_ZHUBG = new List<UISprite>();
    //阵法
    [SerializeField]
    private List<UISprite> SelectList = new List<UISprite>();
    /// <summary>
    /// Maps head slot index to formation ArrayPos. Example: sorted formations with ArrayPos 2 and 0
    /// give [2, 0], then the padding in InitArray makes it [2, 0, 1, 3, 4].
    /// </summary>
    private List<int> PosList = new List<int>();
    /// <summary>
    /// Unsorted copy of the opened type's formations; replaced with a new list on every Init.
    /// </summary>
    private List<CFormation> m_Formation = new List<CFormation>();
	//角色职业
	[SerializeField]
	private UISprite m_SpriteJob;
    [SerializeField]
    private GameObject m_CharacterBg;
	[SerializeField]
	private UILabel _LabelTotalFightValue;
    [SerializeField]
    private UILabel m_LabelPower;
    [SerializeField]
    private RoleSpeak m_RoleSpeak;

    [SerializeField]
    private UISprite _SpriteArray2;
    [SerializeField]
    private UISprite _SpriteArray1;
    //选择阵法
    private int ArrayPos = -1;
    //当前的formation
    private CFormation Formation
    {
        // Linear search for the first formation whose ArrayPos equals the selected one; null when
        // the list is empty or nothing matches, e.g. ArrayPos -1 before Init.
        get
        {
            if (m_Formation.Count == 0)
            {
                return null;
            }
            foreach (var temp in m_Formation)
            {
                if (temp.ArrayPos == ArrayPos)
                {
                    return temp;
                }
            }
            return null;
        }
    }
    /// <summary>
    /// Invoked by OnBtnEquipeSet with the selected formation and the viewed player; may be left
    /// unassigned.
    /// </summary>
    public delegate void BtnEquipSet(CFormation formation, CPlayer player);

    public BtnEquipSet DelegateBtnEquipSetDown;

    /// <summary>
    /// Only ARENA and ECTYPE are handled; any other value leaves m_Formation empty and hides every
    /// head slot.
    /// </summary>
    private int _type = (int)pvp_type.ARENA;

    /// <summary>
    /// A null player returns before any state changes, so the previous view stays. InitArray runs
    /// before SelectArrayPos(0) so the highlight lookup finds slots in PosList; InitRole and
    /// InitAvatar then read the formation at ArrayPos 0.
    /// </summary>
    public void Init(CPlayer data, int type = (int)pvp_type.ARENA)
    {
        if (data == null)
        {
            return;
        }
        _type = type;
        m_PlayerInfo = data;

        m_Formation = new List<CFormation>();
        if (_type == (int)pvp_type.ARENA)
        {
            m_Formation.AddRange(data.ArenaArray.Values);
        }
        else if (_type == (int)pvp_type.ECTYPE)
        {
            m_Formation.AddRange(data.EctypeArray.Values);
        }

        m_AvatarRoot.SetActiveEx(true);
        m_CharacterBg.SetActiveEx(true);
        ArrayPos = 0;
        InitArray();
        SelectArrayPos(0);
        InitRole();
        InitAvatar();
        RefreshPower();

        if (null != m_RoleSpeak)
        {
            // m_RoleSpeak is optional; when assigned it shows the player's declaration text.
            m_RoleSpeak.Show(data.Decharation, 1.0f, 1.0f);
        }

        if (_type == (int)pvp_type.ECTYPE)
        {
            // Shows sprite 2 or 1 according to the line-up number the player uses for this type;
            // any other number hides both.
            _SpriteArray2.SetActiveEx(data.PvEArray == 2);
            _SpriteArray1.SetActiveEx(data.PvEArray == 1);
        }
        else if (_type == (int)pvp_type.ARENA)
        {
            _SpriteArray2.SetActiveEx(data.PvPArray == 2);
            _SpriteArray1.SetActiveEx(data.PvPArray == 1);
        }

    }

    /// <summary>
    /// Returns a sorted copy, or null for null or empty input. Ordering is ascending hero Position,
    /// read with line-up 0. Ties go to the smaller UpTime by lowering its key: both at Position 3
    /// with UpTime 10 and 20 gives KA 2, KB 3, result -1. If either hero is missing the comparison
    /// returns 0.
    /// </summary>
    List<CFormation> SortArray(List<CFormation> Array)
    {
        if (Array.IsNullOrEmpty())
        {
            return null;
        }
        List<CFormation> _Array = new List<CFormation>(Array);
        _Array.Sort(delegate(CFormation a, CFormation b)
        {
            CHero heroA = m_PlayerInfo.GetRoleAttribute(a.HeroIndex, 0);
            if (heroA == null)
            {
                return 0;
            }
            int KA = heroA.Position;
            CHero heroB = m_PlayerInfo.GetRoleAttribute(b.HeroIndex, 0);
            if (heroB == null)
            {
                return 0;
            }
            int KB = heroB.Position;
            if (KA == KB)
            {
                if (a.UpTime < b.UpTime)
                {
                    KA--;
                }
                else if (a.UpTime > b.UpTime)
                {
                    KB--;
                }
            }
            return KA - KB;
        });
        return _Array;
    }

    private void InitArray()
    {
        if (m_Formation.Count == 0)
        {
            PosList.Clear();
            foreach (var head in HeadList)
            {
                head.SetActiveEx(false);
            }
            return;
        }

        // m_Formation is non-empty here, so SortArray returns a list rather than null.
        List<CFormation> _Array = new List<CFormation>(SortArray(m_Formation));
        PosList.Clear();
        // Exactly five slots, so HeadList needs at least five entries; formations past the fifth
        // get neither an icon nor a PosList entry.
        for (int i = 0; i < 5; i++)
        {
            if (i < _Array.Count)
            {
                CHero data = null;
                    // Hero stats are read with the player's arena or ectype line-up number,
                    // matching the opened type.
                    if (_type == (int)pvp_type.ARENA)
                    {
                        data = m_PlayerInfo.GetRoleAttribute(_Array[i].HeroIndex, m_PlayerInfo.PvPArray);
                    }
                    else if (_type == (int)pvp_type.ECTYPE)
                    {
                        data = m_PlayerInfo.GetRoleAttribute(_Array[i].HeroIndex, m_PlayerInfo.PvEArray);
                    }
                
                if (data == null)
                {
                    // A missing hero hides its slot but keeps its position, so later slots stay
                    // aligned with PosList.
                    HeadList[i].SetActiveEx(false);
                    PosList.Add(_Array[i].ArrayPos);
                    continue;
                }
                HeadList[i].SetActiveEx(true);
                HeadList[i].SetHeadImageValue(data.Head);
                HeadList[i].SetStarsValue(data.Star);
                HeadList[i].SetLevelValue(data.Level.ToString());
                HeadList[i].ShowTag(true, true, false);
                PosList.Add(_Array[i].ArrayPos);
            }
            else
            {
                HeadList[i].SetActiveEx(false);
            }
        }
        // Appends each of positions 1 to 4 not already used, after the filled slots; 0 is not
        // padded.
        for (int i = 1; i < 5; i++)
        {
            if (!PosList.Contains(i))
            {
                PosList.Add(i);
            }
        }
    }

    /// <summary>
    /// Sums Power, cast to int per hero, over the first five formations in unsorted order. If any
    /// hero is missing it returns before setting the label, so the previous total stays shown.
    /// </summary>
    public void RefreshPower()
    {
        List<CFormation> _Array = new List<CFormation>(m_Formation);
        int power = 0;
        for (int i = 0; i < 5; i++)
        {
            if (i < _Array.Count)
            {
                CHero data = null;
                if (_type == (int)pvp_type.ARENA)
                {
                    data = m_PlayerInfo.GetRoleAttribute(_Array[i].HeroIndex, m_PlayerInfo.PvPArray);
                }
                else if (_type == (int)pvp_type.ECTYPE)
                {
                    data = m_PlayerInfo.GetRoleAttribute(_Array[i].HeroIndex, m_PlayerInfo.PvEArray);

                }

                if (data == null)
                {
                    return;
                }
               
                power += (int)data.Power;
            }
        }
        _LabelTotalFightValue.SetTextEx(power.ToString());
    }

    private void SelectArrayPos(int pos)
    {
        // A SelectList entry is highlighted only when its index equals the slot of ArrayPos in
        // PosList; if ArrayPos is not in PosList, none is.
        ArrayPos = pos;
        for (int i = 0; i < SelectList.Count; i++)
        {
            if (PosList.IndexOf(ArrayPos) == i)
            {
                SelectList[i].SetActiveEx(true);
            }
            else
            {
                SelectList[i].SetActiveEx(false);
            }
        }
        if (Formation == null)
        {
            return;
        }
        // Each marker is hidden, then every formation with a negative HeroIndex turns on the
        // marker at its slot. The net result is that only those slots stay marked.
        for (int i = 0; i < m_ZHUBG.Count; i++)
        {
            m_ZHUBG[i].SetActiveEx(false);
            for (int j = 0; j < m_Formation.Count; j++)
            {
                if (m_Formation[j].HeroIndex < 0)
                {
                    m_ZHUBG[PosList.IndexOf(m_Formation[j].ArrayPos)].SetActiveEx(true);
                }
            }
        }
    }

    /// <summary>
    /// The job sprite is hidden when no formation is selected. If the hero lookup fails, the power
    /// label and job sprite keep the previous selection's values.
    /// </summary>
    public void InitRole()
    {
        CFormation formation = Formation;
        InitRoleEuipe();
        m_SpriteJob.SetActiveEx(null != formation);
		if(formation != null)
		{
	        // Reads the hero with the line-up number of the type the view was opened for.
	        CHero data = m_PlayerInfo.GetRoleAttribute(formation.HeroIndex, _type == (int)pvp_type.ECTYPE ? m_PlayerInfo.PvEArray : m_PlayerInfo.PvPArray);
	        if (data == null)
	        {
	            return;
	        }
			
            m_LabelPower.SetTextEx(data.Power.ToString());
			m_SpriteJob.SetSpriteEx(Job.JobLogo(data.JobLoaction), true);
		}
    }

    //更新英雄装备和fabao
    private void InitRoleEuipe()
    {
        // Equipment is refreshed only when a formation is selected; otherwise the icons keep their
        // last items.
        CFormation formation = Formation;
        if (formation != null)
        {
            InitEquip();
        }
    }

    //初始话装备
    public void InitEquip()
    {
        // Static reset on ItemIcon, called once before the eight slots are filled.
        ItemIcon.ClearSetStyle();
        InitSingleEquip(Helmet, clientmsg.enumPartsType.enumParts_Helmet);
        InitSingleEquip(Shoulder, clientmsg.enumPartsType.enumParts_Shoulder);
        InitSingleEquip(Armor, clientmsg.enumPartsType.enumParts_Armor);
        InitSingleEquip(Shoes, clientmsg.enumPartsType.enumParts_Shoes);
        InitSingleEquip(Necklace, clientmsg.enumPartsType.enumParts_Necklace);
        InitSingleEquip(Weapon, clientmsg.enumPartsType.enumParts_Weapon);
        InitSingleEquip(Ring, clientmsg.enumPartsType.enumParts_Ring);
        InitSingleEquip(Amulet, clientmsg.enumPartsType.enumParts_Amulet);

    }
    /// <summary>
    /// Looks up the item by the formation's equipment index for the part, and with no item the icon
    /// background is hidden. The hero is read with line-up 0; if it is missing, the icon is shown
    /// with the level flag off. The second Init argument is true when the hero's level is below the
    /// item's LevelNeed, e.g. a level 30 hero with an item needing 40. Missing EquipData returns
    /// before SetisOtherEquip and ShowSetEffect.
    /// </summary>
    private void InitSingleEquip(ItemIcon icon, clientmsg.enumPartsType part)
    {
        CFormation formation = Formation;
        if (formation == null)
        {
            return;
        }
        CItem item = m_PlayerInfo.GetItemFromIndex(formation.GetEquipFromPart(part));
        if (item == null)
        {
            icon.NotShowBg();
            return;
        }
        CHero hero = m_PlayerInfo.GetRoleAttribute(formation.HeroIndex, 0);
        if (hero == null)
        {
            icon.Init(item, false, false, 0, 0);
            return;
        }
        EquipData eData = item.EquipData;
        if (eData == null)
        {
            return;
        }
        if (hero.Level < eData.LevelNeed)
        {
            icon.Init(item, true, false, 0, 0);
        }
        else
        {
            icon.Init(item, false, false, 0, 0);
        }
        icon.SetisOtherEquip(true);
        icon.ShowSetEffect(Formation, m_PlayerInfo);
    }


    //刷新人物
    public void InitAvatar()
    {
        // The old model is destroyed before any early return, so a slot with no formation, hero or
        // model leaves the avatar root empty.
        if (null != Avatar)
        {
            GameObject.Destroy(Avatar);
        }
        if (Formation == null)
        {
            return;
        }
        CHero data = m_PlayerInfo.GetRoleAttribute(Formation.HeroIndex, 0);
        if (data == null)
        {
            return;
        }
        GameObject model = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(data.Model);
        if (null == model)
        {
            return;
        }
        model.transform.InitParentAndTransform(m_AvatarRoot.transform);
        // Wing and amulet effect are attached to the spine bone "Bip01 Spine1". Avatar is set
        // before them, so the new model is tracked even if the bone or prefab is missing.
        model.transform.SetLocalScale(0.7f);
        Avatar = model;
        //翅膀
        if (data.Index < 0)
        {
            // The wing is added only for a hero with a negative Index, when the player's WingID
            // has equip data and ShowWing is set. An early return in this branch also skips the
            // amulet effect, the _effecGo restart and InitScrutinize.
            EquipData eData = CsharpSingleton<DataLoad>.Instance.GetEquipData(m_PlayerInfo.WingID);
            if (eData != null && m_PlayerInfo.ShowWing)
            {
                Transform SpinePoint = model.transform.GetBestAllChild("Bip01 Spine1");
                if (null == SpinePoint)
                {
                    return;
                }
                GameObject wing = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(eData.Model);
                if (null == wing)
                {
                    return;
                }
                wing.transform.InitParentAndTransform(SpinePoint);
            }
        }

        //神器
        if (data.m_lstAmuletInfo.Count != 0)
        {
            // The amulet effect is attached when the hero has any amulet info, renamed
            // "AmuletEffect" and rolled 90 degrees about z.
            Transform SpinePoint = model.transform.GetBestAllChild("Bip01 Spine1");
            if (null == SpinePoint)
            {
                return;
            }
            GameObject Effect = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
            //神器特效处理
            if (null == Effect)
            {
                return;
            }
            Effect.name = "AmuletEffect";
            Effect.transform.InitParentAndTransform(SpinePoint);
            Effect.transform.localEulerAngles = new Vector3(0, 0, 90f);
            Effect.SetActiveEx(true);
        }

        // Turning _effecGo off and on again in the same call re-runs its enable logic each time
        // the avatar is rebuilt.
        _effecGo.SetActiveEx(false);
        _effecGo.SetActiveEx(true);

        // Reached only when no early return fired; hands the new model's transform to the inspect
        // control.
        m_PlayerControl.InitScrutinize(Avatar.transform);
    }
    public void BtnClose()
    {
        // Hides the view but does not destroy Avatar; the next InitAvatar destroys it.
        m_AvatarRoot.SetActiveEx(false);
        m_CharacterBg.SetActiveEx(false);
        this.gameObject.SetActiveEx(false);
    }
    /// <summary>
    /// The five slot buttons pass their slot index 0 to 4 to BtnHero.
    /// </summary>
    public void OnBtnHero0()
    {
        BtnHero(0);
    }
    public void OnBtnHero1()
    {
        BtnHero(1);
    }
    public void OnBtnHero2()
    {
        BtnHero(2);
    }
    public void OnBtnHero3()
    {
        BtnHero(3);
    }
    public void OnBtnHero4()
    {
        BtnHero(4);
    }

    public void BtnHero(int index)
    {
        // Converts the slot to an ArrayPos through PosList. A padded position with no formation
        // makes Formation null, so InitRole hides the job sprite and InitAvatar only removes the
        // old model.
        SelectArrayPos(PosList[index]);
        InitRole();
        InitAvatar();
    }

    public void OnBtnEquipeSet()
    {
        // Does nothing unless a formation is selected and a handler is assigned.
        if (Formation != null && DelegateBtnEquipSetDown != null)
        {
            DelegateBtnEquipSetDown(Formation, m_PlayerInfo);
        }
		
    }


}
