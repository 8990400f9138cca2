/*
 * Switches between the normal and super VIP pages and lets the player browse levels with left and
 * right buttons. Init starts at the player's VIP level and picks the page by comparing it to the
 * SuperVipShow threshold from DataLoad. Each browse step changes _VipLv and calls
 * ChangRightAndLeftSprite, which restyles and hides the arrows and then calls InitNeedPage to show
 * the page for that level. When the super page is shown first, the normal page's slider is still
 * filled with the player's own level.
 */
using UnityEngine;


public class UI_VIPManager : MonoBehaviour 
{
    [SerializeField]
    private UI_VIP m_VipNormal;
    [SerializeField]
    private UI_VIPSuper m_VipSuper;

    // 控制左右显示的变量
    [SerializeField]
    private UISprite _LeftSignGo;
    [SerializeField]
    private UISprite _RightSignGo;

    [SerializeField]
    private GameObject m_Avatar;

    /// <summary>
    /// Level currently browsed; it starts at the player's VIP level and is limited only by hiding
    /// the arrows, not clamped here.
    /// </summary>
    private int _VipLv;

    public void Init()
    {
        //设置掩饰
        m_VipNormal.SetActiveEx(false);
        m_VipSuper.SetActiveEx(false);

        _VipLv = PlayerData.Instance.Vip;
        if(_VipLv >= CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipShow"))
        {
            m_VipSuper.SetActiveEx(true);
            m_VipSuper.Init(_VipLv);
            m_VipNormal.InitSlider(_VipLv);
        }
        else
        {
            m_VipNormal.SetActiveEx(true);
            m_VipNormal.Init(_VipLv);
        }

        ChangRightAndLeftSprite(_VipLv);
    }

    /// <summary>
    /// Destroys the avatar object together with this manager.
    /// </summary>
    void OnDestroy()
    {
        if(null != m_Avatar)
        {
            GameObject.Destroy(m_Avatar);
        }
    }

    public void BtnLeft()
    {
        _VipLv--;
        ChangRightAndLeftSprite(_VipLv);
    }

    public void BtnRight()
    {
        // Level 0 is skipped, so stepping right from 0 lands on 2; UI_VIP already shows level 1
        // privileges for level 0.
        if (_VipLv == 0)
        {
            _VipLv = 1;
        }
        _VipLv++;

        ChangRightAndLeftSprite(_VipLv);
    }

    /// <summary>
    /// Both arrows start visible and are then styled by range: at or above SuperVipShow both use
    /// jiantou1, one below it the right arrow uses jiantou1 and the left jt-left, and below that
    /// both use jt-left. If either arrow has no UIButton parent, the method returns early and skips
    /// the hiding rules and the page refresh.
    /// </summary>
    private void ChangRightAndLeftSprite(int level)
    {

        _LeftSignGo.SetParentActiveEx(true);
        _RightSignGo.SetParentActiveEx(true);

        if(level >= CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipShow"))
        {
            UIButton leftbtn = _LeftSignGo.gameObject.GetComponentInParent<UIButton>();
            UIButton rightbtn = _RightSignGo.gameObject.GetComponentInParent<UIButton>();
            if (null == leftbtn || null == rightbtn)
                return;
            _LeftSignGo.SetSpriteEx("jiantou1", true);
            _RightSignGo.SetSpriteEx("jiantou1", true);

            leftbtn.hoverSprite = "jiantou1";
            leftbtn.pressedSprite = "jiantou1";
            leftbtn.normalSprite = "jiantou1";
            leftbtn.disabledSprite = "jiantou1";

            rightbtn.hoverSprite = "jiantou1";
            rightbtn.pressedSprite = "jiantou1";
            rightbtn.normalSprite = "jiantou1";
            rightbtn.disabledSprite = "jiantou1";
        }
        else if(level == CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipShow") - 1)
        {
            _RightSignGo.SetSpriteEx("jiantou1", true);
            _LeftSignGo.SetSpriteEx("jt-left", true);

            UIButton leftbtn = _LeftSignGo.transform.GetComponentInParent<UIButton>();
            UIButton rightbtn = _RightSignGo.transform.GetComponentInParent<UIButton>();
            if (null == leftbtn || null == rightbtn)
                return;

            leftbtn.hoverSprite = "jt-left";
            leftbtn.pressedSprite = "jt-left";
            leftbtn.normalSprite = "jt-left";
            leftbtn.disabledSprite = "jt-left";
            rightbtn.hoverSprite = "jiantou1";
            rightbtn.pressedSprite = "jiantou1";
            rightbtn.normalSprite = "jiantou1";
            rightbtn.disabledSprite = "jiantou1";
        }
        else
        {
            _LeftSignGo.SetSpriteEx("jt-left", true);
            _RightSignGo.SetSpriteEx("jt-left", true);

            UIButton leftbtn = _LeftSignGo.transform.GetComponentInParent<UIButton>();
            UIButton rightbtn = _RightSignGo.transform.GetComponentInParent<UIButton>();
            if (null == leftbtn || null == rightbtn)
                return;

            leftbtn.hoverSprite = "jt-left";
            leftbtn.pressedSprite = "jt-left";
            leftbtn.normalSprite = "jt-left";
            leftbtn.disabledSprite = "jt-left";

            rightbtn.hoverSprite = "jt-left";
            rightbtn.pressedSprite = "jt-left";
            rightbtn.normalSprite = "jt-left";
            rightbtn.disabledSprite = "jt-left";
        }

        // At level 1 or lower the left arrow hides; otherwise a missing row for level+1 hides the
        // right arrow.
        if ((level - 1) <= 0)
        {
            _LeftSignGo.SetParentActiveEx(false);
        }
        else if (CsharpSingleton<DataLoad>.Instance.GetVIP(level + 1) == null)
        {
            _RightSignGo.SetParentActiveEx(false);
        }
        // Further right-arrow limits based on the player's own level. Between SuperVipSee and
        // SuperVipShow it hides at SuperVipShow, at or above SuperVipShow it hides two levels past
        // the player's own, and below SuperVipSee it hides one below SuperVipShow. E.g. with
        // SuperVipShow 10 and player VIP 11, the right arrow hides at level 13.
        if( PlayerData.Instance.Vip >= CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipSee")
            && PlayerData.Instance.Vip < CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipShow"))
        {
            if(level == CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipShow"))
            {
                _RightSignGo.SetParentActiveEx(false);
            }
        }
        else if(PlayerData.Instance.Vip >= CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipShow"))
        {
            if(level == PlayerData.Instance.Vip + 2)
            {
                _RightSignGo.SetParentActiveEx(false);
            }
        }
        else if(level == CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipShow") - 1)
        {
            _RightSignGo.SetParentActiveEx(false);
        }

        InitNeedPage(level);


    }

    /// <summary>
    /// Shows the super page for levels at or above SuperVipShow and the normal page otherwise,
    /// switching the pages only when the wanted one is inactive. The super page gets Init for the
    /// browsed level when the player is below the threshold, and only InitPrivilege otherwise.
    /// </summary>
    private void InitNeedPage(int vip)
    {
        if (vip >= CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipShow"))
        {
            if(!m_VipSuper.gameObject.activeInHierarchy)
            {
                m_VipSuper.SetActiveEx(true);
                m_VipNormal.SetActiveEx(false);
            }
            if (PlayerData.Instance.Vip < CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipShow"))
            {
                m_VipSuper.Init(vip);
            }
            else
            {
                m_VipSuper.InitPrivilege(vip);
            }
        }
        else
        {
            if(!m_VipNormal.gameObject.activeInHierarchy)
            {
                m_VipNormal.SetActiveEx(true);
                m_VipSuper.SetActiveEx(false);
            }
            // Only the privilege part changes here, so the normal page's top section keeps the
            // level set by Init or InitSlider.
            m_VipNormal.InitPrivilege(vip);
        }
    }

    public void BtnClose()
    {
        gameObject.SetActiveEx(false);
    }
}
