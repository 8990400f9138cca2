/*
 * Singleton front for the UI_Guide component, which registers itself through Init during its
 * Awake. The calls that use UI_Guide return 0, false or nothing until that happens. It also keeps
 * the list of seen guides in player extra data slot 1 as "{index}" markers, sends that list to the
 * server with a tag chosen from the guide index, and relays UI_Guide's end event to its own
 * on_EndGuide subscribers.
 */
using UnityEngine;
using System;

public class GuideAgent : CsharpSingleton<GuideAgent>
{
    public delegate void IntHandler(int value);
    public IntHandler on_EndGuide;

    private UI_Guide _uiGuide;

    public GuideAgent()
    {

    }

    public void Init(UI_Guide uiGuide)
    {
        _uiGuide = uiGuide;
        // Passing null leaves no handler attached, and every guarded call then does nothing.
        if (null != _uiGuide)
        {
            _uiGuide.on_EndGuide += On_EndGuide;
        }
    }

    void OnDestroy()
    {
        if (null != _uiGuide)
        {
            _uiGuide.on_EndGuide -= On_EndGuide;
        }
    }

    public int CurrentGuide
    {
        get
        {
            if(null == _uiGuide)
            {
                return 0;
            }
            return _uiGuide.Index;
        }
    }

    public void Hide()
    {
        if(null == _uiGuide)
        {
            return;
        }
        _uiGuide.Hide();
    }

    public bool StartGuide(int index, bool enableRepeat = false)
    {
        if(null == _uiGuide)
        {
            return false;
        }

        string info = PlayerData.Instance.GetExtraData(1);
        string flag = "{" + index.ToString() + "}";
        // A guide already marked in slot 1 is not started again unless enableRepeat is set.
        if(info.Contains(flag) && !enableRepeat)
        {
            return false;
        }

        // A guide starts only when no other guide step is active (Index is 0).
        return _uiGuide.Index == 0 && _uiGuide.StartGuide(index);
    }

    public bool EndGuide(int index)
    {
        if(null == _uiGuide)
        {
            return false;
        }
        return _uiGuide.EndGuide(index);
    }

    public bool EndGuide(string module, string button)
    {
        if(null == _uiGuide)
        {
            return false;
        }
        return _uiGuide.EndGuide(module, button);
    }

    public void EnterModule(string module)
    {
        if (null == _uiGuide)
        {
            return;
        }
        _uiGuide.EnterModule(module);
    }

    public void ExitModule(string module)
    {
        if (null == _uiGuide)
        {
            return;
        }
        _uiGuide.ExitModule(module);
    }

    public void RecordGuide(int index)
    {
        string info = PlayerData.Instance.GetExtraData(1);
        string flag = "{" + index.ToString() + "}";
        if (info.Contains(flag))
        {
            return;
        }

        // Example: "{100}{200}" with index 300 becomes "{100}{200}{300}". An index already present
        // returns early, so it is neither sent nor stored twice.
        info += flag;

        clientmsg.enumNewbieGuideTag tag = GetGuideTagType(index);
        // Sending before storing locally keeps the server and local copies the same string.
        NetMsg.Instance.SendExtraData(1, info, tag);
        PlayerData.Instance.SetExtraData(1, info);
    }

    public int GetRelayIndex()
    {
        if (null == _uiGuide)
        {
            return 0;
        }
        return _uiGuide.GetRelayIndex();
    }

    private clientmsg.enumNewbieGuideTag GetGuideTagType(int index)
    {
        // Only these listed indices get a specific tag. Every other index is sent with the NONE
        // tag.
        if(index == 47000 || index == 47001)
        {
            return clientmsg.enumNewbieGuideTag.enumNewbieGuideTag_star;
        }
        else if(index == 52000 || index == 52002)
        {
            return clientmsg.enumNewbieGuideTag.enumNewbieGuideTag_talent;
        }
        else if (index == 65000 || index == 65002)
        {
            return clientmsg.enumNewbieGuideTag.enumNewbieGuideTag_bloodsoul;
        }
        return clientmsg.enumNewbieGuideTag.enumNewbieGuideTag_NONE;
    }


    #region Listener

    private void On_EndGuide(int index)
    {
        if(null != on_EndGuide)
        {
            on_EndGuide(index);
        }
    }

    #endregion Listener
}
