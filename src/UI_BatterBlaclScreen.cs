/*
 * Shows a full-screen black overlay with a line of text, fading it in or out over TWEEN_TIME
 * seconds. OpenBlackScreen and CloseBlackScreen only set flags and start times, and Update
 * advances the alpha from Time.time until the fade finishes.
 */
using UnityEngine;

/// <summary>
/// 黑屏
/// </summary>
public class UI_BatterBlaclScreen : MonoBehaviour
{
    private const float TWEEN_TIME = 0.8f;

    [SerializeField]
    private UISprite _BlackScreen;

    [SerializeField]
    private UILabel _LabelSpeak;

    private bool _isOpening;

    private bool _isClosing;

    #region 玩法1

    private float _openTimePoint;

    private float _closeTimePoint;

    #endregion

    public void OpenBlackScreen(bool isTweenAlpha, string showText)
    {
        // Cancels any fade-out in progress so the two fades cannot fight over the alpha.
        _isClosing = false;

        this.SetActiveEx(true);

        if (isTweenAlpha)
        {
            // For the fade-in, 0.4 s after opening the alpha is 0.4 / 0.8 = 0.5.
            _isOpening = true;
            _BlackScreen.alpha = 0;
            _openTimePoint = Time.time;
        }
        else
        {
            _BlackScreen.alpha = 1;
        }

        _LabelSpeak.SetTextEx(showText);
    }

    public void CloseBlackScreen()
    {
        // Closing only fades the sprite to alpha 0. The GameObject stays active.
        _isOpening = false;
        _isClosing = true;
        _BlackScreen.alpha = 1;
        _closeTimePoint = Time.time;
    }

    void Update()
    {
        if (_isOpening)
        {
            float time = Time.time - _openTimePoint;

            if (time < TWEEN_TIME)
            {
                _BlackScreen.alpha = time / TWEEN_TIME;
            }
            else
            {
                _BlackScreen.alpha = 1;
                _isOpening = false;
            }
        }

        if (_isClosing)
        {
            float time = Time.time - _closeTimePoint;

            if (time < TWEEN_TIME)
            {
                _BlackScreen.alpha = 1 - time / TWEEN_TIME;
            }
            else
            {
                _BlackScreen.alpha = 0;
                _isClosing = false;
            }
        }
    }
}
