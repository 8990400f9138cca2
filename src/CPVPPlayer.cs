/*
 * Builds a CPlayer snapshot of an arena opponent from a toUserPVPFightData message. It fills
 * items, skills, formation indices, wing, boss declaration, team formations, heroes, cards, arena
 * rank and pets into the base class collections. Power then adds the cloned arena master's power
 * to that of each retinue in the PvP formation.
 */
using System;
using System.Collections.Generic;

public class CPVPPlayer : CPlayer
{
	public int Rank;

	public CPVPPlayer(clientmsg.toUserPVPFightData data)
	{
		// A null message leaves every base default in place and Rank at 0.
		if (data == null)
			return;
		if (data.charinfo != null)
			this.InitCharInfo(data.charinfo);
		foreach (clientmsg.ItemInfo itemInfo in data.item_info)
			this.ItemList[(int)itemInfo.grid_id] = new CItem(itemInfo);
		foreach (clientmsg.CommonSkillInfo skillInfo in data.usecommonskill)
			this.UsedCommSkillInfo[(int)skillInfo.skillid] = skillInfo;
		// Formations are cleared before the team formations below fill the list again.
		this.m_ArrayList.Clear();
		if (data.formation_use != null)
		{
			this.PvEArray = (int)data.formation_use.pve_formation_index;
			this.PvPArray = (int)data.formation_use.pvp_formation_index;
		}
		if (data.wing_info != null)
		{
			this.WingID = (int)data.wing_info.wing_id;
			this.ShowWing = data.wing_info.show;
		}
		foreach (clientmsg.CharDeclaration declaration in data.char_declaration)
		{
			// Only the first BOSS declaration is used.
			if (declaration.type == clientmsg.DeclarationType.DeclarationType_BOSS)
			{
				this.Decharation = declaration.text;
				break;
			}
		}
		for (int teamIndex = 0; teamIndex < data.all_team_formation.Count; teamIndex++)
		{
			Dictionary<int, CFormation> formations = new Dictionary<int, CFormation>();
			// Each team's positions are keyed by team_pos and stored under that team's
			// formation_index. A repeated index replaces the earlier team.
			for (int posIndex = 0; posIndex < data.all_team_formation[teamIndex].formation.Count; posIndex++)
				formations[(int)data.all_team_formation[teamIndex].formation[posIndex].team_pos] = new CFormation(data.all_team_formation[teamIndex].formation[posIndex]);
			this.m_ArrayList[(int)data.all_team_formation[teamIndex].formation_index] = formations;
		}
		if (data.pro_info != null)
		{
			// pro_info and every all_pro_info entry go into MasterList by Index. A hero present in
			// both is replaced by the later entry.
			CHero master = new CHero(data.pro_info);
			this.MasterList[(int)master.Index] = master;
			this.ParseAttribute(master, null, true);
		}
		for (int proIndex = 0; proIndex < data.all_pro_info.Count; proIndex++)
		{
			CHero hero = new CHero(data.all_pro_info[proIndex]);
			this.MasterList[(int)hero.Index] = hero;
			this.ParseAttribute(hero, null, true);
		}
		foreach (clientmsg.CharCardInfo cardInfo in data.card_info)
		{
			CHero card = new CHero(cardInfo);
			this.RetinueList[(int)card.Index] = card;
			this.ParseAttribute(card, null, true);
		}
		if (data.pvp_ranking != null)
		{
			foreach (clientmsg.PVPData pvpData in data.pvp_ranking.pvpdata)
			{
				// Only the FivePVPOrder ranking is kept. If several are present, the last one
				// wins.
				if (pvpData.rank_type == clientmsg.CharacterOrder.FivePVPOrder)
					this.Rank = (int)pvpData.ranking;
			}
		}
		foreach (clientmsg.SinglePetData pet in data.all_up_pet)
		{
			// Each pet gets an entry in DicOnArray and an attribute record in DicPetAttr, both
			// keyed by pet_index.
			this.DicOnArray[(int)pet.pet_index] = new PetUpDate((int)pet.pet_index);
			PetAttr petAttr = new PetAttr((int)pet.pet_index, (int)pet.table_id, (int)pet.love, (int)pet.hungry, (int)pet.level, (int)pet.exp, pet.last_touch_time.FromTimestamp());
			this.DicPetAttr[petAttr.Index] = petAttr;
		}
	}

	public int Power
	{
		get
		{
			// Returns 0 when there is no master. Retinue indexes with no hero in the PvP formation
			// are skipped. Example: master 5000 plus retinues 1200 and 800 gives 7000.
			CHero master = this.CloneMasterArena();
			if (master == null)
				return 0;
			int power = (int)master.Power;
			foreach (int retinueIndex in this.ArenaRetinue())
			{
				CHero retinue = this.GetRetinueFromIndex(retinueIndex, this.PvPArray);
				if (retinue == null)
					continue;
				power = power + (int)retinue.Power;
			}
			return power;
		}
	}
}
