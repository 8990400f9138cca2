/*
 * Speech bubble that sets its text and replays every tween on its object from the start;
 * OnTweenComplete hides the object.
 */
using UnityEngine;


  public class UI_BatterSpeak : MonoBehaviour
  {
    [SerializeField]
    private UILabel _LabelContent;
    private UITweener[] mTweens;


    public void Speak(string Contant)
    {
      // The tween list is fetched on the first call and reused after that.
      if(mTweens == null)
      {
        mTweens = this.transform.GetComponents<UITweener>();
      }
      _LabelContent.SetTextEx(Contant);
      for (int i = 0; i < this.mTweens.Length; ++i)
      {
        UITweener item = this.mTweens[i];
        if (item == null)
          continue;
        // Resetting the factor to 0 before PlayForward makes a tween that already ran play again
        // from the beginning.
        item.tweenFactor = 0.0f;
        item.PlayForward();
      }
    }

    public void OnTweenComplete()
    {
      this.gameObject.SetActiveEx(false);
    }
  }
