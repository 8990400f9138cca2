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
		this.baseAttribute[(int)AttrType.PhyAttack].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.PhyAttack].actualValue);
		this.baseAttribute[(int)AttrType.PhyDefence].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.PhyDefence].actualValue);
		this.baseAttribute[(int)AttrType.Precise].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.Precise].actualValue);
		this.baseAttribute[(int)AttrType.Dodge].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.Dodge].actualValue);
		this.baseAttribute[(int)AttrType.Crit].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.Crit].actualValue);

		// 叠加属性
		this.fightAttribute[(int)AttrType.PhyAttack].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.PhyAttack].actualValue);
		this.fightAttribute[(int)AttrType.PhyDefence].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.PhyDefence].actualValue);
		this.fightAttribute[(int)AttrType.Precise].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.Precise].actualValue);
		this.fightAttribute[(int)AttrType.Dodge].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.Dodge].actualValue);
		this.fightAttribute[(int)AttrType.Crit].actualValue += (int)(inheritRatio * ownerAttr[(int)AttrType.Crit].actualValue);

		// 重算Hp和Mp
		int maxHp = (int)fightAttribute.GetClampValue(AttrType.MaxHp);
		int initMp = (int)fightAttribute.GetClampValue(AttrType.InitMp);
		if (_isPVP)
		{
			maxHp = (int)(maxHp * PSBattleSetting.pvpHpRatio);
		}
		InitHp(maxHp, maxHp);
		InitMp(initMp);
	}
}
