/*
 * Shows one request to join the guild, with the requester's head icon, frame, level and name. It
 * reports the moderator's choice through DelegateApply as the stored role name plus true for agree
 * or false for refuse.
 */
using UnityEngine;

public class Cell_GuildApply : MonoBehaviour
{
    public delegate void DelegateStringBool(string name, bool agree);
    public DelegateStringBool DelegateApply;

    [SerializeField]
    private UITexture m_SpriteHead;

    [SerializeField]
    private UITexture m_HeadFrame;

    [SerializeField]
    private UILabel m_LabelLevel;

    [SerializeField]
    private UILabel m_LabelName;

    /// <summary>
    /// Init fills this so both buttons report the requester shown in this cell. It stays empty if
    /// Init has not run.
    /// </summary>
    private string RoleName = string.Empty;

    public void Init(GuildApply apply)
    {
        RoleName = apply.RoleName;
        m_SpriteHead.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon(apply.Head)), true);
        m_HeadFrame.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetHeadFrameName(apply.HeadFrame)), false);
        m_LabelLevel.SetTextEx(apply.Level.ToString());
        m_LabelName.SetTextEx(apply.RoleName);
    }

    public void OnBtnAgree()
    {
        // With no subscriber the click is ignored.
        if (null != DelegateApply)
        {
            DelegateApply(RoleName, true);
        }
    }

    public void OnBtnRefuse()
    {
        if (null != DelegateApply)
        {
            DelegateApply(RoleName, false);
        }
    }

}
