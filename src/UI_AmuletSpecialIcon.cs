/*
 * Lays out one row of amulet special-skill icons on the star-up screen and decides which are
 * unlocked, locked or focused. Init records the row size, the total count and the current amulet
 * index. It then calls SetSpriteShow to show frame and background sprites, and
 * SetSpriteAndIconColor to fill the icons. Even rows fill slots from the end of each list and odd
 * rows fill them from the start. Clicks on unlocked icons go through BtnClick to
 * DelegateAmulectSkillIcon. Focused icons are reported through GetFirstSkillIcon.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 天赋升星界面的特技显示控制
/// </summary>
public class UI_AmuletSpecialIcon : MonoBehaviour
{
    /// <summary>
    /// Icon slots. SetSpriteAndIconColor indexes m_lstSpriteBg with this list's Count, so the two
    /// lists must be the same length.
    /// </summary>
    [SerializeField]
    private List<SkillIcon> m_lstSkillIcon;

    /// <summary>
    /// Frame sprites. SetSpriteShow hides them all first, then shows those for this row.
    /// </summary>
    [SerializeField]
    private List<GameObject> m_lstSpriteKuang;
    [SerializeField]
    private List<GameObject> m_lstEffect;
    [SerializeField]
    private List<UISprite> m_lstSpriteBg;
    [SerializeField]
    private List<UILabel> m_lstLabelLock;

    int _Index = 0;//第几行的显示
    /// <summary>
    /// Number of data items in this row, set by Init. SetSpriteShow lights this many frames and
    /// backgrounds, so it must not exceed either list's length.
    /// </summary>
    int _Count=0;//几个
    int _AmuletIndex;//当前天赋ID

    /// <summary>
    /// Total passed to Init. It is only compared with index * 3 in SetSpriteShow, to decide whether
    /// an extra frame is shown.
    /// </summary>
    int _AllCount;

    /// <summary>
    /// When set, odd rows lock every higher amulet and focus the current one instead of the next
    /// composable one. Even rows never read it.
    /// </summary>
    bool _FirstCompose;

    public delegate void BtnAmulectSkillIconClick(SkillIcon icon);
    /// <summary>
    /// Raised by BtnClick, which is registered only on icons left unlocked.
    /// </summary>
    public BtnAmulectSkillIconClick DelegateAmulectSkillIcon;
    /// <summary>
    /// Called with each icon that gets next-level focus, or on odd rows with the current icon when
    /// _FirstCompose is set. It can fire more than once per row.
    /// </summary>
    public BtnAmulectSkillIconClick GetFirstSkillIcon;

    /// <summary>
    /// 初始化按钮数据
    /// </summary>
    public void Init(List<AmuletData> lstdata,int index, CHero hero, int AllCount, int amuletindex,bool firstCompose)
    {
        _Count = lstdata.Count;
        _AllCount = AllCount;
        _AmuletIndex = amuletindex;
        // SetSpriteShow reads _Count and _AllCount, so both are assigned before this call.
        SetSpriteShow(index);
        _FirstCompose = firstCompose;

       // Reads _FirstCompose, so that field must be stored before this call.
       SetSpriteAndIconColor(lstdata, index);
    }

    /// <summary>
    /// 显示哪些精灵背景图片
    /// </summary>
    /// <param name="index"></param>
    private void SetSpriteShow(int index)
    {
      
        // Every frame and background is hidden first, so slots shown by an earlier call do not
        // stay visible.
        for (int i = 0; i < m_lstSpriteKuang.Count; i++)
        {
            m_lstSpriteKuang[i].SetActiveEx(false);
        }
        for (int i = 0; i < m_lstSpriteBg.Count; i++)
        {
            m_lstSpriteBg[i].SetActiveEx(false);
        }
        // Convert.ToBoolean(index % 2) is true for an odd index. Even rows light the last _Count
        // slots; for example, with 5 slots and _Count 2, slots 4 and 3 are lit.
        if (!Convert.ToBoolean(index%2))
        {
            
            for (int i = 0; i < _Count; i++)
            {
                m_lstSpriteKuang[m_lstSpriteKuang.Count - 1 - i].SetActiveEx(true);
                m_lstSpriteBg[m_lstSpriteBg.Count - 1 - i].SetActiveEx(true);
            }
            
        }
        else
        {
            
            // Odd rows light slots 0 through _Count - 1.
            for (int i = 0; i < _Count; i++)
            {
                m_lstSpriteKuang[i].SetActiveEx(true);
                m_lstSpriteBg[i].SetActiveEx(true);
            }
        }
        // Only rows of three where index * 3 differs from _AllCount get an extra frame: the last
        // frame on odd rows, frame 0 on even rows. For example, with _AllCount 7 and index 1, 3 !=
        // 7, so the last frame is enabled.
        if (_Count == 3 && index * 3 != _AllCount)//特殊处理图片被被截断的问题
        {
            if (Convert.ToBoolean(index % 2))
            {
                m_lstSpriteKuang[m_lstSpriteKuang.Count - 1].SetActiveEx(true);
            }
            else
            {
                m_lstSpriteKuang[0].SetActiveEx(true);
            }
        }
        // Runs after the special case: even rows always hide the last frame and odd rows hide
        // frame 0. The extra frame enabled above sits at the other end, so it stays on.
        if (!Convert.ToBoolean(index % 2))//显示变换精灵的边框
        {
            
            m_lstSpriteKuang[m_lstSpriteKuang.Count - 1].SetActiveEx(false);
           
        }
        else
        {
            m_lstSpriteKuang[0].SetActiveEx(false);
        }
    }

    /// <summary>
    /// 设置灰图和lock按钮以及箭头特效图片显示哪一个
    /// </summary>
    private void SetSpriteAndIconColor(List<AmuletData> lstdata,int index)
    {
        // Even rows map item i to slot Count - 1 - i, matching the slots lit by SetSpriteShow.
        if (!Convert.ToBoolean(index % 2))//显示灰图或是彩图
        {

            for (int i = 0; i < lstdata.Count; i++)
            {
                // The click is cleared first, so only the branches that register BtnClick leave
                // the icon clickable.
                m_lstSkillIcon[m_lstSkillIcon.Count - i-1].DelegateClick = null;
                // On even rows the current amulet is focused regardless of _FirstCompose.
                if (_AmuletIndex == lstdata[i].Index)
                {
                    m_lstSkillIcon[m_lstSkillIcon.Count - i - 1].setFoucs(true);
                }
                // A higher amulet is unlocked only when DataLoad.CanComposeAmulet allows composing
                // it from the current one. Otherwise it is locked and gets the jd-1 background.
                if (_AmuletIndex < lstdata[i].Index)
                {
                    if (CsharpSingleton<DataLoad>.Instance.CanComposeAmulet(_AmuletIndex, lstdata[i].Index, lstdata[i].ItemID))
                    {
                        m_lstSkillIcon[m_lstSkillIcon.Count - i - 1].AmuletInit(lstdata[i].SpercialSkillID, 1, 0, lstdata[i].Index, (_AmuletIndex < lstdata[i].Index));
                        m_lstSpriteBg[m_lstSkillIcon.Count - i - 1].SetSpriteEx("jd");
                        m_lstSkillIcon[m_lstSkillIcon.Count - i - 1].DelegateClick = this.BtnClick;
                    }
                    else
                    {
                        m_lstSkillIcon[m_lstSkillIcon.Count - i - 1].AmuletInitLock(lstdata[i].SpercialSkillID, lstdata[i].Rank, false);
                        m_lstSpriteBg[m_lstSkillIcon.Count - i - 1].SetSpriteEx("jd-1");
                    }
                }
                else
                {
                    // Amulets at or below the current index are always unlocked with the jd
                    // background. The last argument is false here, because the index is not
                    // greater.
                    m_lstSkillIcon[m_lstSkillIcon.Count - i - 1].AmuletInit(lstdata[i].SpercialSkillID, 1, 0, lstdata[i].Index, (_AmuletIndex < lstdata[i].Index));
                    m_lstSpriteBg[m_lstSkillIcon.Count - i - 1].SetSpriteEx("jd");
                    m_lstSkillIcon[m_lstSkillIcon.Count - i - 1].DelegateClick = this.BtnClick;
                }
                // Focus and GetFirstSkillIcon go to each higher amulet that can be composed.
                // CanComposeAmulet is queried again here rather than reused from above.
                if (_AmuletIndex < lstdata[i].Index && CsharpSingleton<DataLoad>.Instance.CanComposeAmulet(_AmuletIndex, lstdata[i].Index, lstdata[i].ItemID))//下一级
                {
                    m_lstSkillIcon[m_lstSkillIcon.Count - i - 1].setFoucs(true);
                    if (GetFirstSkillIcon != null)
                    {
                        GetFirstSkillIcon(m_lstSkillIcon[m_lstSkillIcon.Count - i - 1]);
                    }
                }
            }
        }
        else
        {
            // Odd rows map item i straight to slot i.
            for (int i = 0; i < lstdata.Count; i++)
            {
                m_lstSkillIcon[i].DelegateClick = null;

                if (_AmuletIndex < lstdata[i].Index)
                {
                    // With _FirstCompose, every higher amulet is locked without asking
                    // CanComposeAmulet.
                    if (_FirstCompose)
                    {
                        m_lstSkillIcon[i].AmuletInitLock(lstdata[i].SpercialSkillID, lstdata[i].Rank, false);
                        m_lstSpriteBg[i].SetSpriteEx("jd-1");
                    }
                    else if (CsharpSingleton<DataLoad>.Instance.CanComposeAmulet(_AmuletIndex, lstdata[i].Index, lstdata[i].ItemID))
                    {
                        m_lstSkillIcon[i].AmuletInit(lstdata[i].SpercialSkillID, 1, 0, lstdata[i].Index, (_AmuletIndex < lstdata[i].Index));
                        m_lstSpriteBg[i].SetSpriteEx("jd");
                        m_lstSkillIcon[i].DelegateClick = this.BtnClick;
                    }
                    else
                    {
                        m_lstSkillIcon[i].AmuletInitLock(lstdata[i].SpercialSkillID, lstdata[i].Rank, false);
                        m_lstSpriteBg[i].SetSpriteEx("jd-1");
                    }
                }
                else
                {
                    // Under _FirstCompose the last argument is forced to true. Otherwise it is the
                    // comparison, which is always false in this branch.
                    if (_FirstCompose)
                    {
                        m_lstSkillIcon[i].AmuletInit(lstdata[i].SpercialSkillID, 1, 0, lstdata[i].Index, true);
                    }
                    else
                    {
                        m_lstSkillIcon[i].AmuletInit(lstdata[i].SpercialSkillID, 1, 0, lstdata[i].Index, (_AmuletIndex < lstdata[i].Index));
                    }                   
                    m_lstSpriteBg[i].SetSpriteEx("jd");
                    m_lstSkillIcon[i].DelegateClick = this.BtnClick;
                }

                // Odd rows focus the current amulet only when _FirstCompose is set. Otherwise they
                // focus composable higher amulets, as even rows do.
                if (_FirstCompose)
                {
                    if (_AmuletIndex == lstdata[i].Index)
                    {
                        m_lstSkillIcon[i].setFoucs(true);
                        if (GetFirstSkillIcon != null)
                        {
                            GetFirstSkillIcon(m_lstSkillIcon[i]);
                        }
                    }
                }
                else if (_AmuletIndex < lstdata[i].Index && CsharpSingleton<DataLoad>.Instance.CanComposeAmulet(_AmuletIndex, lstdata[i].Index, lstdata[i].ItemID))//下一级
                {
                    m_lstSkillIcon[i].setFoucs(true);
                    if (GetFirstSkillIcon != null)
                    {
                        GetFirstSkillIcon(m_lstSkillIcon[i]);
                    }
                }
                
            }
        }
    }

    /// <summary>
    /// Forwards the clicked icon to DelegateAmulectSkillIcon when a handler is set.
    /// </summary>
    private void BtnClick(SkillIcon icon)//给每一个点击按钮注册方法
    {
        if (DelegateAmulectSkillIcon != null)
        {
            DelegateAmulectSkillIcon(icon);
        }
    }
}
