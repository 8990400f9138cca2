/*
 * Drives the two-sided battle HUD: a health bar per side, a trailing "veil" bar that catches up
 * with each health bar over time, five kill-streak banners, and per-side rows of skill icons.
 * Callers push health ratios through UpDataBlood, and Update then eases each veil toward its bar
 * every frame. Kill shows the banner for a streak count, and OnShakeCamera shakes the camera and
 * hides every banner. Init turns on the arena bar and fills both icon rows: the left row from the
 * local player's equipped skills and the right row from the PVP opponent's.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_BatterArena : MonoBehaviour
{
    //血条
    [SerializeField]
    private UISprite _SpriteLeftBar;

    [SerializeField]
    private UISprite _SpriteRightBar;

    [SerializeField]
    private UISprite _SpriteLeftBarVeil;

    [SerializeField]
    private UISprite _SpriteRightBarVeil;

    [SerializeField]
    private GameObject _GoFirstBlood;
    [SerializeField]
    private GameObject _GoDoubleKill;
    [SerializeField]
    private GameObject _GoTripleKill;
    [SerializeField]
    private GameObject _GoGodLike;
    [SerializeField]
    private GameObject _GoLegendary;

    //练功房Bar
    [SerializeField]
    private GameObject _ArenaBar;

    [SerializeField]
    private List<SkillIcon> m_lstSkillIconLeft = new List<SkillIcon>();

    [SerializeField]
    private List<SkillIcon> m_lstSkillIconRight = new List<SkillIcon>();

    public void Init()
    {
        _ArenaBar.SetActiveEx(true);
        
        InitSkillIcon(m_lstSkillIconLeft, true);
        InitSkillIcon(m_lstSkillIconRight, false);
    }

    void Update()
    {
        // Moving at deltaTime/5 gives the veil a fixed speed of 0.2 fill per second, whatever the
        // size of the change. If the bar drops from 1.0 to 0.6, the veil takes about 2 seconds to
        // catch up.
        _SpriteLeftBarVeil.fillAmount = Mathf.MoveTowards(_SpriteLeftBarVeil.fillAmount, _SpriteLeftBar.fillAmount, Time.deltaTime / 5);
        _SpriteRightBarVeil.fillAmount = Mathf.MoveTowards(_SpriteRightBarVeil.fillAmount, _SpriteRightBar.fillAmount, Time.deltaTime / 5);
    }

    /// <summary>
    /// Only sets the bar, so the drop shows at once and the veil trails it from Update. Input is
    /// clamped: 1.3 gives 1 and -0.2 gives 0.
    /// </summary>
    public void UpDataBlood(bool IsLeft,float scaleHp)
    {
        if (IsLeft)
        {
            _SpriteLeftBar.fillAmount = (Mathf.Clamp01(scaleHp));
        }
        else
        {
            _SpriteRightBar.fillAmount = (Mathf.Clamp01(scaleHp));
        }
    }

    /// <summary>
    /// Num 1 to 5 each activate one banner, and any other value changes nothing. Banners stay
    /// visible until OnShakeCamera hides them all.
    /// </summary>
    public void Kill(int Num)
    {
        switch (Num)
        {
            case 1:
                _GoFirstBlood.SetActiveEx( true);
                break;
            case 2:
                _GoDoubleKill.SetActiveEx( true);
                break;
            case 3:
                _GoTripleKill.SetActiveEx( true);
                break;
            case 4:
                _GoGodLike.SetActiveEx( true);
                break;
            case 5:
                _GoLegendary.SetActiveEx( true);
                break;
        }
    }

    public void OnShakeCamera()
    {
         ThinksquirrelSoftware.Utilities.CameraShake.Shake();
         _GoFirstBlood.SetActiveEx(false);
         _GoDoubleKill.SetActiveEx(false);
         _GoTripleKill.SetActiveEx(false);
         _GoGodLike.SetActiveEx(false);
         _GoLegendary.SetActiveEx(false);
    }

    /// <summary>
    /// 竞技场初始化
    /// </summary>
    void InitSkillIcon(List<SkillIcon> lstSkillIcon, bool isSelf)
    {

        // Every icon starts hidden, so icons with no matching skill stay hidden. This also covers
        // the opponent-missing early return below.
        for (int i = 0; i < lstSkillIcon.Count; ++i)
        {
            lstSkillIcon[i].SetActiveEx(false);
            
        }

        // Three slot values are looked up by name. Because the loop skips any i past this array,
        // only the first three icons can ever be filled.
        int[] skillSlot = new int[] { CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot1"),
            CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot2"), CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot3")};

        List<clientmsg.CommonSkillInfo> lstSkillInfo = new List<clientmsg.CommonSkillInfo>();
        if (isSelf)
        {
            lstSkillInfo = new List<clientmsg.CommonSkillInfo>(PlayerData.Instance.UsedCommSkillInfo.Values);
        }
        else
        {
            // With no PVP opponent set, the right row is left fully hidden.
            var enemy = CsharpSingleton<GlobalSet>.Instance.PvpPlayer;
            if (enemy == null)
                return;
            lstSkillInfo = new List<clientmsg.CommonSkillInfo>(enemy.UsedCommSkillInfo.Values);
        }

        int index = 0;
        for (int i = 0; i < lstSkillIcon.Count; i++)
        {
            if (i >= skillSlot.Length)
                continue;
            // Icon i shows the i-th entry of the dictionary's Values, in whatever order the
            // dictionary enumerates them. With 2 skills and 3 icons, icons 0 and 1 are shown and
            // icon 2 stays hidden.
            if (i < lstSkillInfo.Count)
            {
                lstSkillIcon[i].Init((int)lstSkillInfo[i].skillid, (int)lstSkillInfo[i].level, skillSlot[i], 0);
                // Here index always equals i, because it grows in step with i for as long as i <
                // lstSkillInfo.Count.
                lstSkillIcon[index].IsShowLevel = true;
                lstSkillIcon[i].SetActiveEx(true);
                index++;
            }
            
        }
    }

    /// <summary>
    /// 副bb初始化
    /// </summary>
    void InitSkillIcon()
    {
        // Left-row variant: it fills the player's skills the same way and then, in Siege copies
        // only, appends pray entries after them.
        for (int i = 0; i < m_lstSkillIconLeft.Count; ++i)
        {
            m_lstSkillIconLeft[i].SetActiveEx(false);
        }
        int[] skillSlot = new int[] { CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot1"),
            CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot2"), CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot3")};

        List<clientmsg.CommonSkillInfo> lstSkillInfo = new List<clientmsg.CommonSkillInfo>(PlayerData.Instance.UsedCommSkillInfo.Values);

        int index = 0;
        for (int i = 0; i < m_lstSkillIconLeft.Count; i++)
        {
            if (i >= skillSlot.Length)
                continue;
            if (i < lstSkillInfo.Count)
            {
                m_lstSkillIconLeft[i].Init((int)lstSkillInfo[i].skillid, (int)lstSkillInfo[i].level, skillSlot[i], 0);
                m_lstSkillIconLeft[index].IsShowLevel = true;
                m_lstSkillIconLeft[i].SetActiveEx(true);
                index++;
            }

        }
        
        // index now points to the first icon not filled by a gift skill, so pray icons continue
        // from there.
        if (PSBattleCommon.ectypeType != EctypeType.Siege)
            return;
        foreach(var item in CsharpSingleton<SiegeData>.Instance.mDicPray.Values)
        {
            if (item == null)
                continue;
            
            // Pray entries beyond the remaining icons are dropped. They get slot 0 and use PrayNum
            // as their shown level.
            if(index < m_lstSkillIconLeft.Count)
            {
                m_lstSkillIconLeft[index].Init(item.PraySkillId, item.PrayNum,0, 0);
                m_lstSkillIconLeft[index].IsShowLevel = true;
                m_lstSkillIconLeft[index].SetActiveEx(true);
                index++;
            }
        }
        
    }
}
