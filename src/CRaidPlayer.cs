/*
 * Rebuilds another player's data from a PVP fight message. Characters, items, skills, wing, boss
 * declaration, heroes and pets go into the inherited CPlayer collections, and the main hero gets
 * formation 0 with each equipped item placed in its slot.
 */
using System.Collections.Generic;
using System;

public class CRaidPlayer : CPlayer
{
    public CRaidPlayer(clientmsg.toUserPVPFightData data)
    {
        if (data.charinfo != null)
        {
            InitCharInfo(data.charinfo);
        }
        // Items are keyed by grid id, so two items with the same grid id leave only the later one.
        foreach (clientmsg.ItemInfo i in data.item_info)
        {
            ItemList[(int)i.grid_id] = new CItem(i);
        }

        foreach (clientmsg.CommonSkillInfo i in data.commonskill)
        {
            UsedCommSkillInfo[(int)i.skillid] = i;
        }

        if (data.wing_info != null)
        {
            WingID = (int)data.wing_info.wing_id;
            ShowWing = data.wing_info.show;
        }

        // Only the first BOSS-type declaration is kept; other types are ignored.
        foreach (clientmsg.CharDeclaration i in data.char_declaration)
        {
            if (i.type == clientmsg.DeclarationType.DeclarationType_BOSS) { Decharation = i.text; break; }
        }

        Dictionary<int, CFormation> FormationDick = new Dictionary<int, CFormation>();

        if (data.pro_info != null)
        {
            CHero h = new CHero(data.pro_info);
            MasterList[h.Index] = h;
            ParseAttribute(h, null, true);
            FormationDick[0] = new CFormation(0, h.Index);
        }

        // Items are placed only once formation 0 exists, so without pro_info no item is equipped.
        // Items sharing an equip type overwrite each other, and the last one iterated keeps the
        // slot.
        foreach (var i in ItemList)
        {
            EquipData e = i.Value.EquipData;
            if (e == null || !FormationDick.ContainsKey(0))
                continue;

            FormationDick[0].PartEquip[(clientmsg.enumPartsType)e.EquipType] = i.Value.Index;
        }

        // Slot 0 gets the dictionary even when it is empty.
        m_ArrayList[0] = FormationDick;

        for (int i = 0; i < data.all_pro_info.Count; i++)
        {
            CHero h = new CHero(data.all_pro_info[i]);
            MasterList[h.Index] = h;
            ParseAttribute(h, null, true);
        }

        foreach (clientmsg.SinglePetData p in data.all_up_pet)
        {
            DicOnArray[(int)p.pet_index] = new PetUpDate((int)p.pet_index);

            // 宠物属性信息
            PetAttr attr = new PetAttr((int)p.pet_index, (int)p.table_id, (int)p.love, (int)p.hungry, (int)p.level, (int)p.exp
                , DateTimeHelper.FromTimestamp(p.last_touch_time));

            DicPetAttr[attr.Index] = attr;
        }
    }
}
