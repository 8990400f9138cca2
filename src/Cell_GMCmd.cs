/*
 * Turns a configured list of GM command strings into server requests for one button cell. Init
 * pulls the button text and command list from DataLoad, and OnSendCmd passes each entry to
 * SendGMCmd in list order. Entries whose first word is not "client" go to the server unchanged.
 * "client" entries are expanded locally into concrete requests computed from PlayerData and the
 * DataLoad tables: experience totals, absolute VIP levels, per-skill level deltas, item counts and
 * repeated star-up calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Cell_GMCmd : MonoBehaviour
{
    const int MAX_LEVEL = 70;
    const int MAX_STAR = 5;
    const int MAX_VIP = 20;
    [SerializeField]
    private UILabel _lblName;

    private string _name = string.Empty;
    /// <summary>
    /// Starts empty, so OnSendCmd does nothing if Init never finds a command entry.
    /// </summary>
    private List<string> _listCmd = new List<string>();

    public Cell_GMCmd()
    {
    }

    public void Init(int gmCmdId)
    {
        GMCmd gmCmd = CsharpSingleton<DataLoad>.Instance.GetGMCmd(gmCmdId);
        // When the id is unknown, the label shows the previous name (empty on first use) and the
        // command list stays as it was.
        if (gmCmd != null)
        {
            this._name = gmCmd.buttonText;
            this._listCmd = gmCmd.listCmd;
        }
        this._lblName.SetTextEx(this._name);
    }

    public void OnSendCmd()
    {
        for (int i = 0; i < this._listCmd.Count; i++)
        {
            this.SendGMCmd(this._listCmd[i]);
        }
    }

    private void SendGMCmd(string strCmd)
    {
        if (StringHelper.IsNullOrBlank(strCmd))
        {
            return;
        }
        // The expected form is "client <action> <key>=<value>", for example "client addteamlevel
        // num=3". Only the first three space-separated tokens are read, and any missing token
        // becomes an empty string.
        string[] array = strCmd.Split(new char[]
        {
            ' '
        });
        if (array.Length == 0)
        {
            return;
        }
        if (array[0].Equals("client"))
        {
            string text = string.Empty;
            string text2 = string.Empty;
            if (array.Length > 1)
            {
                text = array[1];
            }
            if (array.Length > 2)
            {
                text2 = array[2];
            }
            if (text.Equals("addteamlevel"))
            {
                // Only the part after the first '=' is parsed. With no '=', the count stays 0,
                // GetTeamLevelUpExp returns 0, and "addmasterexp num=0" is still sent.
                string[] array2 = text2.Split(new char[]
                {
                    '='
                });
                int num = 0;
                if (array2.Length > 1)
                {
                    num = IntHelper.Parse(array2[1]);
                }
                int num2 = this.GetTeamLevelUpExp(num);
                string text3 = "addmasterexp num=" + num2.ToString();
                NetMsg.Instance.SendGMCmd(text3);
            }
            else if (text.Equals("addviplevel"))
            {
                string[] array3 = text2.Split(new char[]
                {
                    '='
                });
                int num3 = 0;
                if (array3.Length > 1)
                {
                    num3 = IntHelper.Parse(array3[1]);
                }
                // The server receives an absolute VIP level, not a delta: at VIP 15 with num=10 it
                // is sent "setvip lv=20".
                int vipLevel = this.GetVipLevel(num3);
                string text4 = "setvip lv=" + vipLevel.ToString();
                NetMsg.Instance.SendGMCmd(text4);
            }
            else if (text.Equals("addallheroskilllv"))
            {
                this.AllHeroSkillLevelUp();
            }
            else if (text.Equals("addallherolv"))
            {
                this.AddOneExpItem();
                // The half-second delay gives the additem request time to take effect, because
                // HeroLevelUp needs item 18 present in PlayerData before it can send SendItemUse.
                base.Invoke("AllHeroLevelUp", 0.5f);
            }
            else if (text.Equals("addallherostar"))
            {
                this.AllHeroStarUp();
            }
        }
        else
        {
            NetMsg.Instance.SendGMCmd(strCmd);
        }
    }

    private int GetTeamLevelUpExp(int addLevel)
    {
        if (addLevel <= 0)
        {
            return 0;
        }
        int level = PlayerData.Instance.Level;
        // Example: at level 10 with addLevel 5 and RoleExp 30, the loop sums ArrayExp for levels
        // 10 to 14 and subtracts 30. The target is capped at 70, so at level 68 only levels 68 and
        // 69 are counted.
        int num = Mathf.Min(level + addLevel, 70);
        int num2 = -(int)PlayerData.Instance.RoleExp;
        for (int i = level; i < num; i++)
        {
            LevelupExp levelupExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(i);
            if (levelupExp == null)
            {
                continue;
            }
            num2 += levelupExp.ArrayExp;
        }
        // PlayerData is updated locally right away, before any server reply, so a second
        // addteamlevel in the same list starts from the new level with zero experience.
        PlayerData.Instance.Level = num;
        PlayerData.Instance.RoleExp = 0;
        return num2;
    }

    private int GetVipLevel(int addLevel)
    {
        if (addLevel <= 0)
        {
            return 0;
        }
        int vip = PlayerData.Instance.Vip;
        int num = Mathf.Min(vip + addLevel, 20);
        PlayerData.Instance.Vip = num;
        return num;
    }

    private void AllHeroSkillLevelUp()
    {
        foreach (KeyValuePair<int, CHero> current in PlayerData.Instance.MasterList)
        {
            this.HeroSkillLevelUp(true, current.Value);
        }
        foreach (KeyValuePair<int, CHero> current2 in PlayerData.Instance.RetinueList)
        {
            this.HeroSkillLevelUp(false, current2.Value);
        }
    }

    private void HeroSkillLevelUp(bool isMaster, CHero cHero)
    {
        if (cHero == null)
        {
            return;
        }
        // Masters are addressed by profession and retinue heroes by index. HeroLevelUp and
        // HeroStarUp use the same rule.
        int num = (int)((!isMaster) ? cHero.Index : cHero.Profession);
        int profession = (int)cHero.Profession;
        int num2 = (int)cHero.Level;
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob(profession);
        if (job == null)
        {
            return;
        }
        // Target skill levels come from the SkillStudy row for the job's ProIndex and the hero's
        // current level.
        SkillStudy skillStudy = CsharpSingleton<DataLoad>.Instance.GetSkillStudy(job.ProIndex, num2);
        if (skillStudy == null)
        {
            return;
        }
        foreach (KeyValuePair<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> current in cHero.SkillDict)
        {
            int key = current.Key;
            int num3 = (int)current.Value;
            // A skill that matches none of the four job slots keeps a target of 0, so its delta is
            // not positive and nothing is sent for it.
            int num4 = 0;
            if (key == job.UltraSkill)
            {
                num4 = skillStudy.UltraSkillLv;
            }
            if (key == job.TalentID1)
            {
                num4 = skillStudy.SkillLv1;
            }
            if (key == job.TalentID2)
            {
                num4 = skillStudy.SkillLv2;
            }
            if (key == job.TalentID3)
            {
                num4 = skillStudy.SkillLv3;
            }
            // Example: a skill at level 3 with a target of 7 sends one SendSkillUp with an
            // increase of 4. Skills already at or above their target are left alone.
            int num5 = num4 - num3;
            if (num5 > 0)
            {
                NetMsg.Instance.SendSkillUp(isMaster, num, key, num5);
            }
        }
    }

    private void AddOneExpItem()
    {
        // Item 18 is requested only when none is held, so that HeroLevelUp can find an inventory
        // entry to use. HeroLevelUp later adds the exact count it needs.
        CItem itemFromID = PlayerData.Instance.GetItemFromID(18);
        if (itemFromID == null)
        {
            NetMsg.Instance.SendGMCmd("additem id=18 num=1");
        }
    }

    private void AllHeroLevelUp()
    {
        foreach (KeyValuePair<int, CHero> current in PlayerData.Instance.MasterList)
        {
            this.HeroLevelUp(true, current.Value);
        }
        foreach (KeyValuePair<int, CHero> current2 in PlayerData.Instance.RetinueList)
        {
            this.HeroLevelUp(false, current2.Value);
        }
    }

    private void HeroLevelUp(bool isMaster, CHero cHero)
    {
        if (cHero == null)
        {
            return;
        }
        int heroId = (int)((!isMaster) ? cHero.Index : cHero.Profession);
        int num = (int)cHero.Level;
        int level = PlayerData.Instance.Level;
        int num2 = 18;
        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(num2);
        if (itemData == null)
        {
            return;
        }
        int specialValue = itemData.SpecialValue;
        int num3 = -(int)cHero.Exp;
        // Sums the per-level requirement from the hero's level up to, but not including, the
        // player's level, minus the experience already held. A hero at or above the player's level
        // gives a total of zero or less and is skipped.
        for (int i = num; i < level; i++)
        {
            LevelupExp levelupExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(i);
            if (levelupExp != null)
            {
                if (isMaster)
                {
                    num3 += levelupExp.MasterExp;
                }
                else
                {
                    num3 += levelupExp.RetinueExp;
                }
            }
        }
        // Example: 250 experience needed with a SpecialValue of 100 gives CeilToInt(2.5) = 3
        // items.
        int num4 = Mathf.CeilToInt((float)num3 / (float)specialValue);
        if (num4 <= 0)
        {
            return;
        }
        NetMsg.Instance.SendGMCmd(string.Concat(new string[]
        {
            "additem id=",
            num2.ToString(),
            " num=",
            num4.ToString()
        }));
        // The item index comes from the inventory entry already held, which is why AddOneExpItem
        // ran beforehand.
        CItem itemFromID = PlayerData.Instance.GetItemFromID(num2);
        if (itemFromID == null)
        {
            return;
        }
        NetMsg.Instance.SendItemUse((int)itemFromID.Index, num4, heroId, isMaster);
    }

    private void AllHeroStarUp()
    {
        foreach (KeyValuePair<int, CHero> current in PlayerData.Instance.MasterList)
        {
            this.HeroStarUp(true, current.Value);
        }
        foreach (KeyValuePair<int, CHero> current2 in PlayerData.Instance.RetinueList)
        {
            this.HeroStarUp(false, current2.Value);
        }
    }

    private void HeroStarUp(bool isMaster, CHero cHero)
    {
        if (cHero == null)
        {
            return;
        }
        int heroId = (int)((!isMaster) ? cHero.Index : cHero.Profession);
        int star = cHero.Star;
        // Stars are filled up to 5 with one request per missing star: a 2-star hero gets three
        // SendUserStarUp calls.
        int num = 5 - star;
        if (num <= 0)
        {
            return;
        }
        for (int i = 0; i < num; i++)
        {
            NetMsg.Instance.SendUserStarUp(isMaster, heroId);
        }
    }
}
