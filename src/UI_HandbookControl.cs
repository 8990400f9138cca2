/*
 * Runs the handbook window, which has three tabs: equipment (1), hero (2) and relic (3). Start and
 * OnDestroy enter and leave the "Manual" guide module. OnShowForm sets up the data for all three
 * tabs in HandbookData. It then opens the tab named by a HandBookOpenData jump, or the equipment
 * tab when no data is given. SetToggle only switches the matching UIToggle on. OnToggleClick takes
 * a tab type, builds that tab and hides the other two. The hero tab reads the ShowHero flag from
 * HandbookData and the stored _itemId to choose between a preselected hero and the default view.
 */
using UnityEngine;

public class UI_HandbookControl : UIForm
{
    [SerializeField]
    private UI_BookEquip _bookEquipe;
    [SerializeField]
    private UI_BookHero _bookHero;
    [SerializeField]
    private UI_BookRelic _bookRelic;
    [SerializeField]
    private UIToggle _ToggleEquipe;
    [SerializeField]
    private UIToggle _ToggleHero;
    [SerializeField]
    private UIToggle _ToggleRelic;
    /// <summary>
    /// The item id from the last jump, kept for the hero tab.
    /// </summary>
    private int _itemId;

    void Start()
    {
        CsharpSingleton<GuideAgent>.Instance.EnterModule("Manual");
    }

    void OnDestroy()
    {
        CsharpSingleton<GuideAgent>.Instance.ExitModule("Manual");
    }
    public override void OnShowForm(object exData)
    {
        //初始化图鉴数据
        CsharpSingleton<HandbookData>.Instance.Configure_BookEquipDate();
        CsharpSingleton<HandbookData>.Instance.Configure_BookHeroDate();
        //初始化文物数据
        CsharpSingleton<HandbookData>.Instance.Configure_BookRelicData();
        if (exData != null)
        {
            _bookEquipe.HandBookOpenData = exData as HandBookOpenData;
            // An exData of another type gives null here, and the method returns without selecting
            // a tab.
            if (_bookEquipe.HandBookOpenData == null)
            {
                return;
            }
            // Stored in the shared HandbookData, where InitHeroDefault reads it.
            CsharpSingleton<HandbookData>.Instance.ShowHero = _bookEquipe.HandBookOpenData.ShowHeroPath;
            _itemId = _bookEquipe.HandBookOpenData.ItemId;
            OpenBookFromPath(_bookEquipe.HandBookOpenData.ItemId);
        }
        else
        {
            //默认展开页面
            SetToggle(1);
        }
        base.OnShowForm(exData);
    }

    /// <summary>
    /// 从跳转页面打开
    /// </summary>
    /// <param name="itemId"></param>
    private void OpenBookFromPath(int itemId)
    {
        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
        if (itemData == null)
        {
            return;
        }
        // Hero items open tab 2 and amulet items open tab 3. Equipment items open tab 1 and also
        // preselect the item in the equipment view. Any other kind selects no tab.
        if (itemData.Kind == ItemType.Hero)
        {
            SetToggle(2);
        }
        else if (itemData.Kind == ItemType.Equip)
        {
            SetToggle(1);
            _bookEquipe.InitSelect(itemId);
            _bookEquipe.SetActiveEx(true);
        }
        else if (itemData.Kind == ItemType.Amulet)
        {
            SetToggle(3);
        }
    }
    /// <summary>
    /// 初始化玩家装备界面
    /// </summary>
    private void InitEquipDefault()
    {
        _bookEquipe.InitDefault();
        _bookEquipe.SetActiveEx(true);
    }
    /// <summary>
    /// 初始化大众英雄界面
    /// </summary>
    private void InitHeroDefault()
    {
        _bookHero.SetActiveEx(true);
        // When the jump asked for a hero, the stored _itemId is preselected; otherwise the default
        // hero view is shown.
        if (CsharpSingleton<HandbookData>.Instance.ShowHero)
        {
            _bookHero.InitSelect(_itemId);
        }
        else
        {
            _bookHero.InitDefault();
        }
    }

    private void InitRelicDefault()
    {
        _bookRelic.InitDefault();
        _bookRelic.SetActiveEx(true);
    }

    public void OnToggleClick(bool value, int type)
    {
        // A toggle being switched off does nothing; only the one switched on builds its tab.
        if (value)
        {
            // Each branch builds its own tab and hides the other two. A type outside 1 to 3
            // changes nothing.
            if (type == 1)
            {
                InitEquipDefault();
                _bookHero.SetActiveEx(false);
                _bookRelic.SetActiveEx(false);
            }
            else if (type == 2)
            {
                InitHeroDefault();
                _bookEquipe.SetActiveEx(false);
                _bookRelic.SetActiveEx(false);
            }
            else if (type == 3)
            {
                InitRelicDefault();
                _bookHero.SetActiveEx(false);
                _bookEquipe.SetActiveEx(false);
            }
        }
    }
    public void OnBtnClose()
    {
        // Closes this form through UIManager by its own UIID.
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }

    /// <summary>
    /// 设置默认选中的页面
    /// </summary>
    /// <param name="type"></param>
    private void SetToggle(int type)
    {
        // If any of the three toggles is unassigned, no tab is selected.
        if (null == _ToggleHero || null == _ToggleEquipe || null == _ToggleRelic)
        {
            return;
        }
        switch (type)
        {
            case 1:
                _ToggleEquipe.Set(true);
                break;
            case 2:
                _ToggleHero.Set(true);
                break;
            case 3:
                _ToggleRelic.Set(true);
                break;
            // Any unknown type leaves the toggles unchanged.
            default:
                break;
        }
    }


}
