/*
 * Shows one black-listed player's head, frame and name, and reports a remove press with that name
 * through DelegateChatButtonDown.
 */
using UnityEngine;

public class ChatBlackListCell : MonoBehaviour
{
    public delegate void HandlerName(GameObject go, string name);
    public HandlerName DelegateChatButtonDown;

    [SerializeField] private UITexture _textureHead;
    [SerializeField] private UITexture _textureHeadFrame;
    [SerializeField] private UILabel _labelName;

    private string _name = string.Empty;

    public void Init(BlackListInfo info)
    {
        // Kept so OnBtnRemove can report the name later without holding the info object.
        _name = info.Name;
        _textureHead.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetPlayerIcon(info.Head)));
        _textureHeadFrame.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetHeadFrameName(info.HeadFrame)), false);
        _labelName.SetTextEx(info.Name);
    }

    public void OnBtnRemove()
    {
        // With no handler attached the press does nothing.
        if (DelegateChatButtonDown != null)
        {
            DelegateChatButtonDown(gameObject, _name);
        }
    }
}
