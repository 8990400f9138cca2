/*
 * Base class for summons. It records the owning role and can add a share of the owner's stats.
 */
using UnityEngine;

/// <summary>
/// 召唤基类
/// </summary>
public class PSBattleSummoner : PSBattleRole
{
	/// <summary>
	/// 召唤物拥有者
	/// </summary>
	protected PSBattleRole _roleOwner = null;

	/// <summary>
	/// 召唤物拥有者
	/// </summary>
	public PSBattleRole roleOwner { get { return _roleOwner; } }

	/// <summary>
	/// 设置召唤物拥有者
	/// </summary>
	public void SetOwner(PSBattleRole role)
	{
		_roleOwner = role;
	}

	/// <summary>
	/// 继承属性
	/// </summary>
	public void Inherit(HeroAttribute ownerAttr, float inheritRatio)
	{
		// 叠加属性
		this.baseAttribute[(int)AttrType.PhyAtk].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.PhyAtk].actualValue);
		// Each of the five attributes gains ratio times the owner's value, truncated. For example,
		// ratio 0.3 with owner PhyAtk 1000 adds 300, and the same amounts go into both base and
		// fight attributes.
		this.baseAttribute[(int)AttrType.PhyDef].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.PhyDef].actualValue);
		this.baseAttribute[(int)AttrType.Hit].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.Hit].actualValue);
		this.baseAttribute[(int)AttrType.Dodge].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.Dodge].actualValue);
		this.baseAttribute[(int)AttrType.PhyCritHit].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.PhyCritHit].actualValue);

		// 叠加属性
		this.fightAttribute[(int)AttrType.PhyAtk].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.PhyAtk].actualValue);
		this.fightAttribute[(int)AttrType.PhyDef].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.PhyDef].actualValue);
		this.fightAttribute[(int)AttrType.Hit].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.Hit].actualValue);
		this.fightAttribute[(int)AttrType.Dodge].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.Dodge].actualValue);
		this.fightAttribute[(int)AttrType.PhyCritHit].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.PhyCritHit].actualValue);

		// 重算Hp和Mp
		int maxHp = (int)fightAttribute.GetClampValue(AttrType.MaxHp);
		// HP and MP are then recomputed from the fight attributes, with PVP scaling reapplied.
		// InitHp gets maxHp for both arguments.
		int initMp = (int)fightAttribute.GetClampValue(AttrType.InitMp);
		if (_isPVP)
		{
			maxHp = (int)(maxHp * PSBattleSetting.pvpHpRatio);
		}
		InitHp(maxHp, maxHp);
		InitMp(initMp);
	}
}
