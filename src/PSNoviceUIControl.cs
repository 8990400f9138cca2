/*
 * Runs the novice-stage overlay: a black screen, a skip button, five comic sprites and a label
 * that reveals text one character at a time. Awake keeps the component only while the global
 * ectype id is 51002 and destroys its GameObject otherwise. Callers switch each piece on or off
 * through the public methods, and a click on the skip button is passed on to
 * PSNoviceCommon.SkipNoviceEctype.
 */
using UnityEngine;
using System.Collections;


public class PSNoviceUIControl : MonoBehaviour
{
    #region Value

    [SerializeField]
    private UISprite _sprBlackScreen;

    [SerializeField] private GameObject _objBtnSkip;

    [SerializeField]
    private UISprite _sprComic0;
    [SerializeField]
    private UISprite _sprComic1;
    [SerializeField]
    private UISprite _sprComic2;
    [SerializeField]
    private UISprite _sprComic3;
    [SerializeField]
    private UISprite _sprComic4;

    [SerializeField]
    private UILabel _lblText0;

    [SerializeField]
    private UILabel _lblText1;

    #endregion

    #region Methods

    public void ShowSkipButton(bool isShow)
    {
        _objBtnSkip.SetActiveEx(isShow);
    }

    public void OpenBlackScreen(bool isOpen)
    {
        _sprBlackScreen.SetActiveEx(isOpen);
    }

    /// <summary>
    /// Starts a new reveal coroutine on each call and does not stop earlier ones, which also write
    /// to _lblText0.
    /// </summary>
    public void ShowText(string content, float duration)
    {
        StartCoroutine(IShowText(content, duration));
    }

    public void HideText()
    {
        _lblText0.SetActiveEx(false);
    }

    /// <summary>
    /// Each character's share of the duration is waited out before that character is revealed. For
    /// example, "abcd" with duration 2 waits 0.5 s per step, so the last character appears at 2 s.
    /// </summary>
    private IEnumerator IShowText(string content, float duration)
    {
        if (null == _lblText0)
        {
            yield break;
        }

        // Content rejected here never reaches the division by its length below.
        if (StringHelper.IsNullOrBlank(content))
        {
            yield break;
        }

        _lblText0.text = string.Empty;
        _lblText0.SetActiveEx(true);

        string showContent = string.Empty;
        string hideContent = string.Empty;

        int textNum = content.Length;
        var delay = duration / textNum;

        for (int i = 0; i < textNum; i++)
        {
            yield return new WaitForSeconds(delay);

            showContent = showContent + content[i];

            hideContent = string.Empty;
            for (int j = (i + 1); j < textNum; j++)
            {
                hideContent += content[j];
            }

            // The label always holds the whole string, and the part not yet revealed is wrapped in
            // NGUI's black colour tag, which [-] closes.
            _lblText0.text = showContent + "[000000]" + hideContent + "[-]";
        }
    }

    public void ShowComics()
    {
        _sprComic0.SetActiveEx(true);
        _sprComic1.SetActiveEx(true);
        _sprComic2.SetActiveEx(true);
        _sprComic3.SetActiveEx(true);
        _sprComic4.SetActiveEx(true);
    }

    public void HideComics()
    {
        _sprComic0.SetActiveEx(false);
        _sprComic1.SetActiveEx(false);
        _sprComic2.SetActiveEx(false);
        _sprComic3.SetActiveEx(false);
        _sprComic4.SetActiveEx(false);
    }

    private void Awake()
    {
        // For any other ectype id the object is destroyed before a click handler is attached.
        if (CsharpSingleton<GlobalSet>.Instance.EctypeId != 51002)
        {
            Destroy(gameObject);
            return;
        }

        if (null != _objBtnSkip)
        {
            UIEventListener btnEvent = UIEventListener.Get(_objBtnSkip);
            btnEvent.onClick += On_ButtonClick;
        }
    }

    private void OnDestroy()
    {
        // Uses the same id check as Awake, so the handler is removed under the same condition that
        // added it.
        if (CsharpSingleton<GlobalSet>.Instance.EctypeId != 51002)
        {
            return;
        }

        if (null != _objBtnSkip)
        {
            UIEventListener btnEvent = UIEventListener.Get(_objBtnSkip);
            btnEvent.onClick -= On_ButtonClick;
        }
    }

    private void On_ButtonClick(GameObject objBtn)
    {
        // Only the stored skip button triggers the skip, even if the listener is shared.
        if (objBtn == _objBtnSkip)
        {
            CsharpSingleton<PSNoviceCommon>.Instance.SkipNoviceEctype();
        }
    }

    #endregion
}
