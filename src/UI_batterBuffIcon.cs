/*
 * Shows a role's active buff icons as one label string placed above the role. One dictionary maps
 * each buff id to the icons it uses, and another counts how many active buffs reference each icon.
 * UpdateBuff adds or removes a buff through them and rebuilds the label only when an icon appears
 * or disappears while display is on. Show turns the label on and rebuilds it, or hides it. Init
 * must run before LateUpdate starts moving the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


  public class UI_batterBuffIcon : MonoBehaviour
  {
    [SerializeField]
    private UILabel _LabelBuff;
    private float _height;
    private Transform _mTrans;
    private PSBattleRole _role;
    private Transform _transRole;
    private GameObject _gameObject;
    private bool _isShow = true;
    private Dictionary<int, List<string>> _dicBuffIcon = new Dictionary<int, List<string>>();
    private Dictionary<string, int> _dicIconCount = new Dictionary<string, int>();


    public PSBattleRole role
    {
      get
      {
        return this._role;
      }
    }

    public void UpdateBuff(int buffId, bool isAdd, string icon)
    {
      // While hidden, a change is recorded without a rebuild; a later Show(true) rebuilds from the
      // current counts.
      if (isAdd ? this.AddBuffIcon(buffId, icon) : this.RemoveBuffIcon(buffId))
      {
        if (!this._isShow)
          return;
          RefreshBuffIcon();
      }
    }

    public void DestoryBuffIcon()
    {
      if (null == this._gameObject)
        return;
      UnityEngine.Object.Destroy(this._gameObject);
      this._gameObject = null;
    }

    public void Init(PSBattleRole role, float height)
    {
      this._height = height + 0.1f;
      this._transRole = role.transform;
      this._gameObject = this.gameObject;
      this._role = role;
    }

    public void Show(bool isShow)
    {
      this._isShow = isShow;
      if (isShow)
      {
        this._LabelBuff.SetActiveEx(true);
        RefreshBuffIcon();
      }
      else
        this._LabelBuff.SetActiveEx(false);
    }

    private bool AddBuffIcon(int buffId, string icon)
    {
      // Buff id 0 and invalid icons are ignored and cause no rebuild.
      if (buffId == 0 || !icon.Valid())
        return false;
      if (!this._dicBuffIcon.ContainsKey(buffId))
        this._dicBuffIcon.Add(buffId, new List<string>());
      // An icon is listed once per buff id but counted on every add: adding the same buff twice
      // gives a count of 2, so one removal leaves it at 1 and still shown.
      if (!this._dicBuffIcon[buffId].Contains(icon))
        this._dicBuffIcon[buffId].Add(icon);
      if (!this._dicIconCount.ContainsKey(icon))
        this._dicIconCount.Add(icon, 0);
      int count = this._dicIconCount[icon] + 1;
      this._dicIconCount[icon] = count;
      return count == 1;
    }
     //修改BUFF
    private bool RemoveBuffIcon(int buffId)
    {
      // The buff's icon list is kept after removal, so removing the same id again decrements its
      // icons again.
      if (!this._dicBuffIcon.ContainsKey(buffId))
        return false;
      if (ListHelper.IsNullOrEmpty<string>(this._dicBuffIcon[buffId]))
        return false;
      bool flag = false;
      foreach (string current in this._dicBuffIcon[buffId])
      {
          if (!this._dicIconCount.ContainsKey(current))
          {
            if(StringHelper.IsNullOrEmpty(current))
            continue;
            else
            UnityEngine.Debug.LogError("key is [" + current + "]");
          }
          else
          {
            // A count already at zero is skipped rather than made negative.
            if (this._dicIconCount[current] <= 0)
              continue;
            int count = this._dicIconCount[current] - 1;
            this._dicIconCount[current] = count;
            if (count != 0)
              continue;
            // The result is true if any icon of this buff reached zero.
            flag = true;
          }
      }
      return flag;
    }
    //刷新BUFF
    private void RefreshBuffIcon()
    {
      string empty = string.Empty;
      foreach (KeyValuePair<string, int> current in this._dicIconCount)
      {
          // Icon keys with a positive count are joined with no separator, in dictionary
          // enumeration order.
          if (current.Value > 0)
            empty += current.Key;
      }
      this._LabelBuff.SetTextEx(empty);
    }

    private void Awake()
    {
      this._mTrans = this.transform;
    }

    private void LateUpdate()
    {
      if (null == this._transRole)
        return;
      // Uses positioning mode 2, the same mode UI_BatterElement uses.
      this._mTrans.position = SceneSingleton<UI_BattleControl>.Instance.UpdateItemPos(this._transRole.position + this._height * Vector3.up, 2);
    }
  }
