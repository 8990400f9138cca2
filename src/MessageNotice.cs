/*
 * Scrolling notice bar. Init sets the text and tweens it left by its width plus BarLength over
 * ScrowTime. OnEnable schedules OnScrowFinish after the same duration, which clears the text,
 * hides the tween object and notifies DelagateNotice.
 */
using UnityEngine;

public class MessageNotice : MonoBehaviour {
    [SerializeField]
    UILabel _LabelNotice;           //弹出公告
    [SerializeField]
    TweenPosition _TweenNotice;     //公告动画

    public delegate void MessageNoticeHandler();
    public MessageNoticeHandler DelagateNotice;

    public float BarLength = 0; //头尾长度

    /// <summary>
    /// 滚动时长
    /// </summary>
    public float ScrowTime
    {
        get
        {
            if (null == _LabelNotice)
            {
                return 0.1f;
            }

            // Example: a 300 px label with BarLength 100 scrolls 400 px, taking 400 / 0.1 / 1000 =
            // 4 seconds.
            float total = _LabelNotice.width + BarLength;

            //每100像素需要1秒
            return total / 0.1f / 1000f;
        }
    }

	void OnEnable () {
        // The delay is computed at enable time from the label width at that moment. The method is
        // invoked by name, so renaming OnScrowFinish silently stops the finish step.
        Invoke("OnScrowFinish", ScrowTime);
	}

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(string text)
    {
        //设置文本
        _LabelNotice.SetTextEx(text);

        float total = _LabelNotice.width + BarLength;

        _TweenNotice.to = new Vector3(_TweenNotice.from.x - total, _TweenNotice.from.y, _TweenNotice.from.z);
        _TweenNotice.duration = ScrowTime;

        // Resetting the factor before PlayForward restarts the scroll from its start position on
        // every Init.
        _TweenNotice.tweenFactor = 0;
        _TweenNotice.PlayForward();

        _TweenNotice.SetActiveEx(true);
    }

    /// <summary>
    /// 滚动结束
    /// </summary>
    void OnScrowFinish()
    {
        _LabelNotice.SetTextEx(string.Empty);
        _TweenNotice.tweenFactor = 0;
        _TweenNotice.SetActiveEx(false);

        if (null != DelagateNotice)
        {
            DelagateNotice.Invoke();
        }
    }

    public void OnTweenPosFinishen()
    {
    }
}
