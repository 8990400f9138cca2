/*
 * Keeps running totals for one role by listening to the sibling PSBattleRole's damage events and
 * sorting each value by its sign into damage or healing, only while the component is enabled.
 */
using UnityEngine;

/// <summary>
/// 战斗统计
/// </summary>
public class PSBattleStatistic : MonoBehaviour
{
    private PSBattleRole _role;

    private int _exportDamage;
    private int _exportCure;
    private int _beDamage;
    private int _beCure;

    /// <summary>
    /// 输出伤害
    /// </summary>
    public int exportDamage
    {
        get { return _exportDamage; }
    }

    /// <summary>
    /// 输出治疗
    /// </summary>
    public int exportCure
    {
        get { return _exportCure; }
    }

    /// <summary>
    /// 承受伤害
    /// </summary>
    public int beDamage
    {
        get { return _beDamage; }
    }

    /// <summary>
    /// 承受治疗
    /// </summary>
    public int beCure
    {
        get { return _beCure; }
    }

    private void Awake()
    {
        // Unity runs Awake before the first OnEnable, so _role is set before the events are
        // subscribed.
        _role = this.GetComponent<PSBattleRole>();
    }

    private void OnEnable()
    {
        ConnDelegate();
    }

    private void OnDisable()
    {
        DisConnDelegate();
    }

    private void ConnDelegate()
    {
        _role.On_ExportDamage += On_ExportDamage;
        _role.On_BeDamage += On_BeDamage;
    }

    private void DisConnDelegate()
    {
        _role.On_ExportDamage -= On_ExportDamage;
        _role.On_BeDamage -= On_BeDamage;
    }

    private void On_ExportDamage(int damage)
    {
        // Positive values count as damage. Zero or negative values are subtracted, so -50 adds 50
        // to healing and 0 adds nothing.
        if (damage > 0)
        {
            _exportDamage += damage;
        }
        else
        {
            _exportCure -= damage;
        }
    }

    private void On_BeDamage(int damage)
    {
        // Same sign split as On_ExportDamage, for values received by this role.
        if (damage > 0)
        {
            _beDamage += damage;
        }
        else
        {
            _beCure -= damage;
        }
    }
}
