/*
 * Shows an arrow sprite when a UITextList holds more lines than it can display. After a scroll
 * event, the arrow is hidden once the list reaches the bottom. Start hooks the handlers to the
 * text list and its label and sets the initial state. Destroy removes the same handlers.
 */
using UnityEngine;

#region 用于UITextList检测

public class TexlistEasyState : MonoBehaviour
{
    [SerializeField]
    private UITextList _TextList;

    [SerializeField]
    private UISprite _SpriteArrow;

    // Use this for initialization
    void Start()
    {
        if (null == _TextList)
        {
            return;
        }

        if (null == _TextList.textLabel)
        {
            return;
        }

        _TextList.DelegateUpdateText += UpdateText;
        _TextList.DelegateScrow += InitScrowText;

        // A label change runs the same overflow check as a text-list update, so the arrow follows
        // edits made directly to the label.
        _TextList.textLabel.onChange += UpdateText;



        UpdateText();
    }

    void Destroy()
    {
        if (null == _TextList)
        {
            return;
        }

        if (null == _TextList.textLabel)
        {
            return;
        }

        // Removes exactly the three handlers that Start added. It does nothing if either reference
        // is null.
        _TextList.DelegateUpdateText -= UpdateText;

        _TextList.DelegateScrow -= InitScrowText;
        _TextList.textLabel.onChange -= UpdateText;
    }

    private void UpdateText()
    {
        if (null == _TextList || null == _SpriteArrow)
        {
            return;
        }

        _SpriteArrow.SetActiveEx( _TextList.IsMaxlinesOverlay);
    }

    private void InitScrowText()
    {
        if (null == _TextList || null == _SpriteArrow)
        {
            return;
        }

        // After a scroll, the arrow shows only when the text overflows and the view is not yet at
        // the bottom.
        _SpriteArrow.SetActiveEx(!_TextList.IsScrowBottom && _TextList.IsMaxlinesOverlay);
    }
}

#endregion
