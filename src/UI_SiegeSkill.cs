/*
 * Rebuilds the boss skill popup on each Init call. Every old icon is destroyed first; then, for
 * each of the monster's skills whose attackType is not zero, an icon is cloned from the template
 * with its stored level, and the grid is laid out again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_SiegeSkill : MonoBehaviour
{
    [SerializeField]
    private UI_SiegeSkillIcon _IconSkill;
    [SerializeField]
    private UIGrid _grad;
    private List<UI_SiegeSkillIcon> _listIcons = new List<UI_SiegeSkillIcon>();
    public void Init(Monster moster)
    {
        List<Transform> childList = this._grad.GetChildList();
        foreach (Transform child in childList)
        {
            // Removing the child from the grid and detaching it before Destroy keeps the deferred
            // destruction from leaving old icons in the next Reposition.
            this._grad.RemoveChild(child);
            child.transform.parent = null;
            UnityEngine.Object.Destroy(child.gameObject);
        }
        this._listIcons.Clear();
        foreach (KeyValuePair<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> pair in moster.dicSkill)
        {
            Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(pair.Key);
            if (skill.attackType != 0)
            {
                UI_SiegeSkillIcon skillIcon = UnityEngine.Object.Instantiate(this._IconSkill) as UI_SiegeSkillIcon;
                skillIcon.Init(pair.Key, (int)pair.Value);
                skillIcon.transform.parent = this._grad.transform;
                skillIcon.transform.localPosition = Vector3.zero;
                skillIcon.transform.localScale = Vector3.one;
                this._listIcons.Add(skillIcon);
            }
        }
        this._grad.Reposition();
    }
    public void OnHideTouch()
    {
        this.SetActiveEx(false);
    }
}
