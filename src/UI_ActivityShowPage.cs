/*
 * Fills the detail page for one activity with a title, a description, a start and end time line
 * and type-specific textures. Init asks ActivityData for the activity's times, builds the time
 * text from ActivityStartTime and ActivityEndTime with two-digit fields, then reads the event and
 * applies its name, description, date and textures. The extra title object is hidden on each Init
 * and shown again only for type 21.
 */
using UnityEngine;

public class UI_ActivityShowPage : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelTittle;
    [SerializeField]
    private UILabel m_LabelDes;
    [SerializeField]
    private UILabel _LabelActivitTime;
    [SerializeField]
    private UITexture m_TextureBG;
    [SerializeField]
    private UITexture m_TextureLihui;
    [SerializeField]
    private UITexture m_TextureZi;
    [SerializeField]
    GameObject m_TittleObj;

    public void Init(int id)
    {
        m_TittleObj.SetActiveEx(false);
        // The return value is unused; the date text below reads ActivityStartTime and
        // ActivityEndTime from the same singleton right after this call, so the call stays first.
        CsharpSingleton<ActivityData>.Instance.GetActivityTime(id);
        // Every part, month and day included, goes through SetShowMinutes for two digits and is
        // wrapped in NGUI colour markup.
        string date = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Activity2"),
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Month) + "[-]",
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Day) + "[-]",
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Hour) + "[-]",
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Minute) + "[-]",
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Month) + "[-]",
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Day) + "[-]",
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Hour) + "[-]",
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Minute) + "[-]");
        // The date is built before this check; a missing event leaves all labels and textures
        // unchanged and the title object hidden.
        clientmsg.Event Eve = CsharpSingleton<ActivityData>.Instance.GetActivityInfoFromID(id);
        if(Eve == null)
        {
            return;
        }
        SetTexture((int)Eve.type);
        m_LabelDes.SetTextEx(Eve.describe);
        m_LabelTittle.SetTextEx(Eve.name);
        _LabelActivitTime.SetTextEx(date);
    }

    /// <summary>
    /// Pads to two digits: 0 gives "00", 5 gives "05", 12 gives "12".
    /// </summary>
    private string SetShowMinutes(int minutes)
    {
        if (minutes == 0)
        {
            return "00";
        }
        else if (minutes < 10)
        {
            return "0" + minutes.ToString();
        }
        else
        {
            return  minutes.ToString();
        }
    }


    /// <summary>
    /// Types 18 and 22 to 25 set background, portrait and text textures; 15, 16 and 21 set only the
    /// background; any other type changes no texture, so an earlier page's images stay.
    /// </summary>
    void SetTexture(int type)
    {
        switch (type)
        {
            case 15:
                m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("sbjb"));
                break;
            case 16:
                m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("zsdz"));
                break;
            case 18:
                m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fb-di"));
                m_TextureLihui.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("LHDZjiben"),false);
                m_TextureZi.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fb-5"));
                break;
            case 21:
                m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("tl-jitui"));
                // Only this case shows again the title object that Init hid.
                m_TittleObj.SetActiveEx(true);
                break;
            case 22:
                m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fb-di"));
                m_TextureLihui.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("LHSQshensheng"), false);
                m_TextureZi.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fb-2"));
                break;
            case 23:
                m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fb-di"));
                m_TextureLihui.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("LHSQfangyu"), false);
                m_TextureZi.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fb-1"));
                break;
            case 24:
                m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fb-di"));
                m_TextureLihui.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("LHMSanying"), false);
                m_TextureZi.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fb-3"));
                break;
            case 25:
                m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fb-di"));
                m_TextureLihui.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("LHSMjiben"), false);
                m_TextureZi.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fb-4"),false);
                break;
        }

        
    }
}
