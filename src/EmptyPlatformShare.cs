using UnityEngine;
using System.Collections.Generic;

public class EmptyPlatformShare : PlatformShare
{
    public EmptyPlatformShare()
    {
    }

    public override void Share()
    {
        // Sharing is simulated and reports success at once with no dictionary.
        ShareCallback(true, null);
    }

    public override void ShareCallback(bool result, Dictionary<string, string> dic)
    {
        // On success, shows a tip and sends the share message to the server. A failure does
        // nothing.
        if (result == true)
        {
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("EditorPlatformShare1"));
            NetMsg.Instance.SendmsgWexin();
        }
    }
}
