/*
 * Buff icon for a boss, adding an index that stays -1 until assigned.
 */
using UnityEngine;


  public class UI_BatterBossBuffIcon : UI_batterBuffIcon
  {
    private int _index = -1;

    public int index
    {
      get
      {
        return this._index;
      } 
       set
      {
        this._index = value;
      }
    }
  }
