/*
 * A world map chapter button whose chapter id depends on the player's camp; it reports clicks to
 * OnDelegateClick.
 */
using UnityEngine;
using clientmsg;

public class UI_WorldMapChapterIcon : MonoBehaviour {

	public UILabel m_LabelUnlock;

	public int BLChapterId;
	public int LMChapterId;
	public delegate void ClickHandler(UI_WorldMapChapterIcon icon);
	public ClickHandler OnDelegateClick;

	/// <summary>
	/// The LM and BL camps map to their own ids; any other camp yields -1.
	/// </summary>
	public int ChapterID
	{
		get
		{
			if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_LM)
			{
				return LMChapterId;
			}
			if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL)
			{
				return BLChapterId;
			}
			return -1;
		}
	}

	public void OnIconClick()
	{
		if (OnDelegateClick != null)
		{
			OnDelegateClick(this);
		}
	}
}
