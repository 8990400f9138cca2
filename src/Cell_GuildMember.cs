/*
 * Fills one guild member row in a list. Init copies a GuildMember's office, level, name, online
 * state, head icon, head frame and rank badge into the serialized NGUI widgets, and it keeps the
 * member. OnBtnOperator later hands that same member to whatever OnOperator listener the owning
 * list attached. Init must run with a non-null member before RoleName or the button is used,
 * because both read the stored member.
 */
using UnityEngine;

public class Cell_GuildMember : MonoBehaviour {
    public delegate void DelegateOperator(GuildMember member);
    public DelegateOperator OnOperator;
    /// <summary>
    /// The array is indexed by the integer value of a member's OfficeID, so office values must stay
    /// within 0 to 4. The entries are read from DataLoad once, when the class is first used, so
    /// DataLoad.Instance must be loaded by then.
    /// </summary>
    private static string[] OfficeText = {
        DataLoad.Instance.GetClientTips("Cell_GuildMember1"),
        DataLoad.Instance.GetClientTips("Cell_GuildMember2"),
        DataLoad.Instance.GetClientTips("Cell_GuildMember3"),
        DataLoad.Instance.GetClientTips("Cell_GuildMember4"),
        DataLoad.Instance.GetClientTips("Cell_GuildMember4")};
    [SerializeField]
    UILabel m_LabelOffice;
    [SerializeField]
    UILabel m_LabelLevel;
    [SerializeField]
    UILabel m_LabelName;
	[SerializeField]
    UITexture m_SpriteHead;
    [SerializeField]
    GameObject m_Chairman;
    [SerializeField]
    UILabel m_LabelOnline;
    /// <summary>
    /// Only a successful Init sets this; when Init gets null it keeps its earlier value, which is
    /// null if no member was ever stored.
    /// </summary>
    GuildMember m_Member;

    [SerializeField]
    UISprite m_SpriteRank;

    [SerializeField]
	UITexture _HeadFrame;
 
    [SerializeField]
    UISprite m_SpriteDI;
    [SerializeField]
    UILabel m_LabelOffLine;

    #region Attribute

    public string RoleName
    {
        // Throws NullReferenceException if no member has been stored yet.
        get { return m_Member.Name; }
    }

    #endregion

    #region Function

    /// <summary>
    /// 初始化成员数据
    /// </summary>
    /// <param name="member">战盟成员</param>
    public void Init(GuildMember member, int rank=0)
    {
        // A null member leaves every widget and the stored member unchanged.
        if (member == null)
        {
            return;
        }
        //掌门人的职位隐藏
        if (member.OfficeID == clientmsg.enumGuildPosition.enumGuildPosition_President)
        {
            // The president's office label is hidden here and m_Chairman is shown further down, so
            // the two together mark the president.
            m_LabelOffice.gameObject.SetActive(false);
        }
        else
        {
            m_LabelOffice.gameObject.SetActive(true);
        }

        m_Member = member;
        // The text is set even for the hidden president label. An OfficeID above 4 would be out of
        // the array's range.
        m_LabelOffice.SetTextEx(OfficeText[(int)member.OfficeID]);
        m_LabelLevel.SetTextEx(member.Level.ToString());
        m_LabelName.SetTextEx(member.Name);
        //判断是否在线
        if (member.Name.Equals(PlayerData.Instance.Name))
        {
            m_LabelOnline.SetActiveEx(false);
            // The player's own row hides both the online and offline labels and tints the
            // background sprite with a fixed color. Every other row resets it to white below, so a
            // reused cell does not keep the tint.
            m_SpriteDI.SetColorEx(new Color(0.5725f, 0.7925f, 0f));
            m_LabelOffLine.SetActiveEx(false);
        }
        else
        {

            if (member.Online)
            {
                m_LabelOnline.SetActiveEx(true);
                m_LabelOnline.SetTextEx(DataLoad.Instance.GetClientTips("UI_GuildMember26"));
                m_LabelOffLine.SetActiveEx(false);
            }
            else
            {
                m_LabelOnline.SetActiveEx(false);
                m_LabelOffLine.SetActiveEx(true);
                // The day goes in with a leading dot. For example, a member who went offline on 7
                // March passes 3 and ".7" as the two format arguments of the UI_GuildMember25 tip.
                string day = "." + member.OffLineTime.Day;
                m_LabelOffLine.SetTextEx(DataLoad.Instance.GetClientTips("UI_GuildMember25").FormatEx(member.OffLineTime.Month, day));
         
            }
            m_SpriteDI.SetColorEx(new Color(1, 1, 1));
        }
        m_SpriteHead.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetPlayerIcon(member.Head)),true);
        m_Chairman.SetActiveEx(member.OfficeID == clientmsg.enumGuildPosition.enumGuildPosition_President);
		//头像框
		string frame = DataLoad.Instance.GetHeadFrameName(member.HeadFrame);
		// The frame is shown only when the configured frame name is valid. Otherwise it is hidden,
		// so no earlier frame stays visible on the cell.
		if(StringHelper.Valid(frame))
		{
			_HeadFrame.SetActiveEx(true);
			_HeadFrame.SetTextureEx(PSLoadPrefab.Instance.GetIcon(frame), false);
		}
		else
		{
			_HeadFrame.SetActiveEx(false);
		}
        // Rank 0 hides the badge and ranks 1 to 3 each pick a sprite. Any other rank matches no
        // case and leaves the badge as it was.
        switch (rank)
        {
            //不进排行榜  
            case 0:
                m_SpriteRank.SetActiveEx(false);
                break;
            case 1:
                m_SpriteRank.spriteName = "gh-jpgyb";
                m_SpriteRank.SetActiveEx(true);
                break;
            case 2:
                m_SpriteRank.spriteName = "gh-jpggb";
                m_SpriteRank.SetActiveEx(true);
                break;
            case 3:
                m_SpriteRank.spriteName = "gh-tpgyb";
                m_SpriteRank.SetActiveEx(true);
                break;

        }        
    }

    /// <summary>
    /// 成员操作
    /// </summary>
    public void OnBtnOperator()
    {
        // Nothing happens without a listener. The member passed is whatever the last successful
        // Init stored.
        if (OnOperator != null)
        {
            OnOperator(m_Member);
        }
    }
    #endregion
}
