/*
 * Shows one chat message with the sender's head, frame, name, send time and text, and hands the
 * whole message to DelegateChatButtonDown when the cell is clicked.
 */
using UnityEngine;

public class ChatCell : MonoBehaviour
{
    public delegate void HandlerChat(GameObject go, ChatMsg msg);
    public HandlerChat DelegateChatButtonDown;

    [SerializeField] private UITexture _textureHead;
    [SerializeField] private UITexture _textureHeadFrame;
    [SerializeField] private UILabel _labelName;
    [SerializeField] private UILabel _labelTime;
    [SerializeField] private UILabel _labelContent;

    private ChatMsg _msg;

    public void Init(ChatMsg msg)
    {
        _msg = msg;
        _textureHead.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetPlayerIcon(msg.SendHead)));
        _textureHeadFrame.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetHeadFrameName(msg.SendHeadFrame)), false);
        _labelName.SetTextEx(msg.Sender);
        // Hour and minute in 24-hour form, e.g. 21:05; the date is not shown.
        _labelTime.SetTextEx(msg.Time.ToString("HH:mm"));
        _labelContent.SetTextEx(msg.Content);
    }

    /// <summary>
    /// Passes the message stored by Init, which is null if Init has not run yet; with no handler
    /// attached nothing happens.
    /// </summary>
    void OnClick()
    {
        if (DelegateChatButtonDown != null)
        {
            DelegateChatButtonDown(gameObject, _msg);
        }
    }
}
