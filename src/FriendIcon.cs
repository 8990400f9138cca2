/*
 * Shows one player as a friend-list row. Init stores the role id and name, then fills the head,
 * frame, name, level, VIP and online widgets, plus a marker that is visible while FriendData says
 * the role has not been wrestled. The owner wires OnClick, OnClickAdd and OnSelectName, and the
 * two button handlers pass the stored id to whichever delegates are set.
 */
using UnityEngine;

public class FriendIcon : MonoBehaviour
{
    [SerializeField]
    private UITexture m_SpriteHead;
    [SerializeField]
    private UITexture m_HeadFrame;
    [SerializeField]
    private UILabel m_LabelName;
    [SerializeField]
    private UILabel m_LabelLevel;
    [SerializeField]
    private UILabel m_LabelVip;
    [SerializeField]
    private GameObject m_Button;
    [SerializeField]
    private UISprite m_SpriteOnline;
    [SerializeField]
    private UILabel m_LabelSpriteOnline;

    // 挑战标志
    [SerializeField]
    private UISprite _SpriteWrestle;

    /// <summary>
    /// Stays 0 until Init runs, so a click before Init reports role id 0.
    /// </summary>
    private int m_RoleID;
    private string m_RoleName;
    public int RoleID{get{return m_RoleID;}}
    public string RoleName { get { return m_RoleName; } }

    public delegate void DelegateInt(int roleId);
    public DelegateInt OnClick;
    public DelegateInt OnClickAdd;

    public delegate void DelegateString(GameObject go, string name);
    public DelegateString OnSelectName;
    public void Init(int roleId, int head,int headFrame, string name, int level, int vip, bool online, bool showVip = true)
    {
        m_RoleID = roleId;
        m_RoleName = name;

        m_SpriteHead.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetPlayerIcon(head)));
        m_HeadFrame.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetHeadFrameName(headFrame)), false);
        m_LabelName.SetTextEx(name);
		// NGUI inline colour markup: each [xxxxxx] opens a colour and [-] closes it, so a level of
		// 12 puts "lv" and "12" in two different colours.
		m_LabelLevel.SetTextEx("[feb902]lv[-] [89fe00]" + level);
		m_LabelVip.SetTextEx("[feb902]Vip[-] [ff5a00]" + vip);
        // showVip only hides the VIP label, and its text is still written above.
        m_LabelVip.SetActiveEx(showVip);

        if (online)
        {
            m_LabelSpriteOnline.SetTextEx(DataLoad.Instance.GetClientTips("FriendIcon1"));
            m_SpriteOnline.SetSpriteEx("gh-zx1", false);
        }
        else
        {
            m_LabelSpriteOnline.SetTextEx(DataLoad.Instance.GetClientTips("FriendIcon2"));
            m_SpriteOnline.SetSpriteEx("gh-zx2", false);
        }

        // ShowWrestle can override this marker later.
        _SpriteWrestle.SetActiveEx(!FriendData.Instance.IsWrestled(m_RoleID));
    }

    public void ShowWrestle(bool value)
    {
        _SpriteWrestle.SetActiveEx(value);
    }

    public void EnableAdd(bool value)
    {
        m_Button.SetActiveEx(value);
    }

    public void OnBtnClick()
    {
        // When both delegates are set, one click fires both, with OnClick first.
        if (null != OnClick)
            OnClick(m_RoleID);
        if(null != OnSelectName)
            OnSelectName(this.gameObject, RoleName);
    }

    public void OnBtnClickAdd()
    {
        if (null != OnClickAdd)
            OnClickAdd(m_RoleID);
    }
}
