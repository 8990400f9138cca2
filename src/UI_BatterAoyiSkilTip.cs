/*
 * Sets the skill name label, then switches the tip off and back on, in that order.
 */
using UnityEngine;


  public class UI_BatterAoyiSkilTip : MonoBehaviour
  {
    [SerializeField]
    private UILabel _LabelName;

    public void Init(string skillName)
    {
      this._LabelName.SetTextEx(skillName);
      this.SetActiveEx(false);
      this.SetActiveEx(true);
    }
  }
