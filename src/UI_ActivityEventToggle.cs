/*
 * Drives one toggle in the activity list, showing an event's name, a type-based background sprite,
 * an award badge and a first-visit badge, and reports selection through DelegateToggleOnClick.
 * Init reads the event from ActivityData and must run before the other methods, since ActivityID
 * and ActivityType are set only there. While enabled, the toggle listens for both award
 * acknowledgement messages, marks the matching award as collected in ActivityData's shared player
 * data, and recomputes its badge. The first-visit badge depends on a PlayerPrefs key that OnToggle
 * writes and Init checks.
 */
using UnityEngine;
using clientmsg;
using System.Security.Cryptography;
using LumenWorks.Framework.IO.Csv;

public class UI_ActivityEventToggle : MonoBehaviour
{
    [SerializeField]
    private UILabel _LabelToggle;
    [SerializeField]
    private UIToggle _Toggle;
    /// <summary>
    /// Award badge; its visibility is the only state behind AwardMark and is recomputed by
    /// CanShowAwardMark.
    /// </summary>
    [SerializeField]
    private GameObject m_AwardMark;
    [SerializeField]
    private UISprite m_SpriteTexture;
    /// <summary>
    /// First-visit badge, shown by Init when no PlayerPrefs key exists for this activity and
    /// player, and hidden once the toggle is selected.
    /// </summary>
    [SerializeField]
    private GameObject m_NewMarkObj;

    /// <summary>
    /// Raised with ActivityID when the toggle is selected and the event exists in
    /// m_DicActivityEvent.
    /// </summary>
    public delegate void DelegateToggleClick(int ID);
    public DelegateToggleClick DelegateToggleOnClick;

    /// <summary>
    /// Set only by a successful Init; a failed lookup keeps the previous values.
    /// </summary>
    private int ActivityID;
    private int ActivityType;

    private UI_ActivityGrid _ActivityGrid;

    /// <summary>
    /// Subscribes to both award acks; OnDisable removes the same handlers so a hidden toggle stops
    /// handling acks.
    /// </summary>
    void  OnEnable()
    {
        MessageDispatcher.msgAckGetEventAward += OnMsgAckActivityAward;
        MessageDispatcher.msgAckGetEventJJCAward += OnmsgAckGetJJcAwward;
    }

    void  OnDisable()
    {
         MessageDispatcher.msgAckGetEventAward -= OnMsgAckActivityAward;
         MessageDispatcher.msgAckGetEventJJCAward -= OnmsgAckGetJJcAwward;
    }



    /// <summary>
    /// Reports the badge's own active flag, so it reflects the last CanShowAwardMark result rather
    /// than querying ActivityData.
    /// </summary>
    public bool AwardMark
    {
        get
        {
            return m_AwardMark.activeSelf;
        }
    }

    public void Init(int ID)
    {
        // Hidden first so that a failed lookup below leaves no stale badge from earlier use of
        // this toggle.
        m_NewMarkObj.SetActiveEx(false);

        var eventInfo = CsharpSingleton<ActivityData>.Instance.GetActivityInfoFromID(ID);
        if (eventInfo == null)
        {
            return;
        }
        ActivityID = ID;
        ActivityType = (int)eventInfo.type;
        _LabelToggle.SetTextEx(eventInfo.name);
        m_NewMarkObj.SetActiveEx(false);
        // Runs after ActivityID is assigned, because the award check is keyed on it.
        CanShowAwardMark();
        SetSpriteBg(ActivityType);

        // The key is the ID followed by the player name as a string, e.g. ID 12 and name abc give
        // "12abc"; only its presence is checked, so any stored value counts as seen.
        if (!PlayerPrefs.HasKey(ID + PlayerData.Instance.Name))
        {
            m_NewMarkObj.SetActiveEx(true);
        }        
    }

    public void SetNewMark()
    {
        m_NewMarkObj.SetActiveEx(true);
    }

    private void CanShowAwardMark()
    {
        m_AwardMark.SetActiveEx(CsharpSingleton<ActivityData>.Instance.CanAwardThisEvent(ActivityID));
    }

    /// <summary>
    /// Maps event types 0 to 26 to sprite names, several types sharing one; any other type leaves
    /// the current sprite as it was.
    /// </summary>
    void SetSpriteBg(int type)
    {
        switch (type)
        {
            case 0:
                m_SpriteTexture.SetSpriteEx("an-11");
                break;
            case 1:
                m_SpriteTexture.SetSpriteEx("an-3");
                break;
            case 2:
                m_SpriteTexture.SetSpriteEx("an-4");
                break;
            case 3:
                m_SpriteTexture.SetSpriteEx("an-13");
                break;
            case 4:
                m_SpriteTexture.SetSpriteEx("an-5");
                break;
            case 5:
                m_SpriteTexture.SetSpriteEx("an-13");
                break;
            case 6:
                m_SpriteTexture.SetSpriteEx("an-10");
                break;
            case 7:
                m_SpriteTexture.SetSpriteEx("an-11");
                break;
            case 8:
                m_SpriteTexture.SetSpriteEx("an-3");
                break;
            case 9:
                m_SpriteTexture.SetSpriteEx("an-3");
                break;
            case 10:
                m_SpriteTexture.SetSpriteEx("an-2");
                break;
            case 11:
                m_SpriteTexture.SetSpriteEx("an-11");
                break;
            case 12:
                m_SpriteTexture.SetSpriteEx("an-8");
                break;
            case 13:
                m_SpriteTexture.SetSpriteEx("an-11");
                break;
            case 14:
                m_SpriteTexture.SetSpriteEx("an-5");
                break;
            case 15:
                m_SpriteTexture.SetSpriteEx("an-14");
                break;
            case 16:
                m_SpriteTexture.SetSpriteEx("an-12");
                break;
            case 17:
                m_SpriteTexture.SetSpriteEx("an-6");
                break;
            case 18:
                m_SpriteTexture.SetSpriteEx("an-9");
                break;
            case 19:
                m_SpriteTexture.SetSpriteEx("an-5");
                break;
            case 20:
                m_SpriteTexture.SetSpriteEx("an-3");
                break;
            case 21:
                m_SpriteTexture.SetSpriteEx("an-6");
                break;
            case 22:
                m_SpriteTexture.SetSpriteEx("an-2");
                break;
            case 23:
                m_SpriteTexture.SetSpriteEx("an-2");
                break;
            case 24:
                m_SpriteTexture.SetSpriteEx("an-2");
                break;
            case 25:
                m_SpriteTexture.SetSpriteEx("an-9");
                break;
            case 26:
                m_SpriteTexture.SetSpriteEx("an-12");
                break;
                
        }
    }

    /// <summary>
    /// Acts only on selection; deselection is ignored.
    /// </summary>
    public void OnToggle(bool value)
    {
        if (value)
        {
            CsharpSingleton<ActivityData>.Instance.IsInNewPeoplePage = false;
            // An event absent from m_DicActivityEvent shows a tip and stops, leaving the new badge
            // and PlayerPrefs untouched and the delegate uncalled.
            if (!CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(ActivityID))
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell6"), true, TipsType.None);
                return;
            }
            else
            {

                m_NewMarkObj.SetActiveEx(false);
                // Writes the key Init looks for, so the new badge stays hidden on later Inits for
                // this player.
                PlayerPrefs.SetInt(ActivityID + PlayerData.Instance.Name, 1);
                CsharpSingleton<GuideAgent>.Instance.EndGuide("Activity", "Login");
                if (DelegateToggleOnClick != null)
                {
                    DelegateToggleOnClick(ActivityID);
                }
            }
        }
    }

    /// <summary>
    /// Sets the toggle's startsActive flag only when the toggle is assigned.
    /// </summary>
    public void SetToggleStart(bool value)
    {
        if (null != _Toggle)
        {
            _Toggle.startsActive = value;
        }
    }

    /// <summary>
    /// Both ack types feed MsgAck with their event and award IDs cast to int.
    /// </summary>
    void OnMsgAckActivityAward(msgAckGetEventAward msg)
    {
        MsgAck((int)msg.eventID, (int)msg.awardID);
    }

    void OnmsgAckGetJJcAwward(msgAckGetEventJJCAward msg)
    {
        MsgAck((int)msg.eventID,(int)msg.awardID);
    }

    /// <summary>
    /// Every enabled toggle handles every ack, whatever its own ActivityID, so the flag write
    /// repeats but sets the same value. Each award entry whose ID matches gets its get flag set,
    /// with no break after the first match; an unknown eventID skips the loop. The badge is
    /// rechecked in every case, so this toggle's mark follows the updated shared data.
    /// </summary>
    void MsgAck(int eventID, int AwardID)
    {
        if(CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey(eventID))
        {
            for (int i = 0; i < CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[eventID].awardData.Count; i++)
            {
                if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[eventID].awardData[i].ID == AwardID)
                {
                    CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[eventID].awardData[i].get = true;
                }
            }
        }
        CanShowAwardMark();
    }
}
