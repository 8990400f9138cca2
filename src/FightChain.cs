/*
 * Holds one chain record that ties a fight id and a chain type to the roles that cast it and the
 * roles it hits. OwnerAllDie reports whether no caster is still valid. Remove detaches the chain,
 * by its fight id, from every target that is still valid.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class FightChain
{
    private int _fightId;

    private ChainType _chainType;

    private List<PSBattleRole> _listOwner;

    private List<PSBattleRole> _listTarget;

    /// <summary>
    /// Keeps the caller's lists themselves, not copies, so later changes to those lists show here.
    /// </summary>
    public FightChain(int fightId,ChainType chainType,List<PSBattleRole> listOwner,List<PSBattleRole> listTarget)
    {
        _fightId = fightId;
        _chainType = chainType;
        _listOwner = listOwner;
        _listTarget = listTarget;
    }

    public int fightId
    {
        get { return _fightId; }
    }

    /// <summary>
    /// 连携类型
    /// </summary>
    public ChainType chainType
    {
        get { return _chainType; }
    }

    /// <summary>
    /// 施放者
    /// </summary>
    public List<PSBattleRole> listOwner
    {
        get { return _listOwner; }
    }

    /// <summary>
    /// 受击者
    /// </summary>
    public List<PSBattleRole> listTarget
    {
        get { return _listTarget; }
    }

    /// <summary>
    /// 施放者全部死亡
    /// </summary>
    public bool OwnerAllDie()
    {
        // A null or empty owner list counts as all dead.
        if (ListHelper.IsNullOrEmpty(_listOwner))
            return true;
        bool allDie = true;
        for (int i = 0;i < _listOwner.Count;i++)
        {
            PSBattleRole role = _listOwner[i];
            // One valid owner is enough to return false.
            if (role.Valid())
            {
                allDie = false;
                break;
            }
        }
        return allDie;
    }

    public void Remove()
    {
        if (ListHelper.IsNullOrEmpty(_listTarget))
            return;
        for (int i = 0;i < _listTarget.Count;i++)
        {
            PSBattleRole role = _listTarget[i];
            // Invalid targets are skipped.
            if (role.Valid())
            {
                role.RemoveChain(_fightId);
            }
        }
    }
}
