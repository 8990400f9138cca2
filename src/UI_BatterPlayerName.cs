/*
 * Role-following element that also shows a player name in its label.
 */
using UnityEngine;


  public class UI_BatterPlayerName : UI_BatterElement
  {
    [SerializeField]
    private UILabel _LabelName;

    public void SetName(string name)
    {
      this._LabelName.SetTextEx(name);
    }
  }
