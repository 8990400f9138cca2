/*
 * Shows one amulet skill's level, name, icon and two upgrade costs next to the player's held
 * amounts, and sends strengthen requests to the server. SetSkillInfo fills the view from the
 * current strength row and the next level's row, and RefreshItem and RefreshResource redo the cost
 * part when PlayerData reports item or resource changes. Upgrades take one of two paths:
 * BtnLevelUp checks the next level's costs and requests exactly one level, while PrepareUpgrad
 * adds one to m_UpLv for each verified step and StopUpgrad sends the summed count and resets it.
 * The server reply reaches AckLevelUp, which rewrites the stored strength index and the hero's
 * relic list, then redraws through ShowSkillUpgrade.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Relies on inherited state such as m_AmuletStrengtIndex, m_UpLv, m_Money and m_Matreial, which
/// several methods here rewrite, so the order of calls changes what the next call reads.
/// </summary>
public class UI_AmuletSkillIcon : UI_AmuletSkill
{
    /// <summary>
    /// Text of the first upgrade cost: a bare number when the cost id is 1, otherwise held/needed
    /// wrapped in one of two colour tags, chosen by whether the held amount covers the need.
    /// </summary>
    [SerializeField]
    private UILabel m_LabelCost1;
    [SerializeField]
    private UILabel m_LabelCost2;
    /// <summary>
    /// Item icons that SetSkillInfo initialises with the shown row's Cost1 and Cost2 ids.
    /// </summary>
    [SerializeField]
    private ItemIcon m_Cost1;
    [SerializeField]
    private ItemIcon m_Cost2;
    /// <summary>
    /// Invoked from AckLevelUp with the server's relic info before the view redraws; a null value
    /// means nobody is notified.
    /// </summary>
    public RefreshSkill DelegateRefreshSkill;
    /// <summary>
    /// Kept from SetSkillInfo so ShowSkillUpgrade can call SetSkillInfo again with the same value;
    /// when it is false, the icon and button stay greyed and the up marker stays hidden.
    /// </summary>
    private bool _HaveCompose;

    /// <summary>
    /// Subscribes to the strengthen reply and to PlayerData item and resource events only while
    /// enabled; OnDisable removes the same four handlers, so the two lists must stay paired or a
    /// disabled icon keeps getting calls.
    /// </summary>
    public override void OnEnable()
    {
        base.OnEnable();
        MessageDispatcher.msgAckStrRelic += new MessageHandler<clientmsg.msgAckStrRelic>.DelegateProcess(this.AckLevelUp);
        // The CItem overload of RefreshItem serves item updates, and the int overload on the next
        // line serves item loss.
        PlayerData.DelegateItemUpdate += new PlayerData.DelegateItem(this.RefreshItem);
        PlayerData.DelegateItemLost += new PlayerData.DelegateInt(this.RefreshItem);
        PlayerData.DelegateRefeshResoure += new PlayerData.DelegateVoid(this.RefreshResource);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Removing with a freshly built delegate works because delegates compare equal by target
        // and method.
        MessageDispatcher.msgAckStrRelic -= new MessageHandler<clientmsg.msgAckStrRelic>.DelegateProcess(this.AckLevelUp);
        PlayerData.DelegateItemUpdate -= new PlayerData.DelegateItem(this.RefreshItem);
        PlayerData.DelegateItemLost -= new PlayerData.DelegateInt(this.RefreshItem);
        PlayerData.DelegateRefeshResoure -= new PlayerData.DelegateVoid(this.RefreshResource);
    }

    /// <summary>
    /// Updates only m_Money, from the current strength row's Cost1: an id of 1 reads
    /// PlayerData.Money, any other id reads the held count of that item, and a missing item gives
    /// 0. No label is redrawn here.
    /// </summary>
    private void RefreshResource()
    {
        AmuletStrength amuletStrengthByIndex = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex(this.m_AmuletStrengtIndex);
        if (amuletStrengthByIndex == null)
        {
            return;
        }
        if (amuletStrengthByIndex.Cost1 == 1)
        {
            this.m_Money = (int) PlayerData.Instance.Money;
        }
        else
        {
            CItem itemFromID = PlayerData.Instance.GetItemFromID(amuletStrengthByIndex.Cost1);
            if (itemFromID != null)
            {
                this.m_Money = (int) itemFromID.ItemNum;
            }
            else
            {
                this.m_Money = 0;
            }
        }
    }

    /// <summary>
    /// Stores the identifiers, then draws from two rows: the current strength row (level label,
    /// name, icon) and str2, which supplies the costs and the level requirement. str2 is the next
    /// level's row, or the current row again at the maximum level. Returns early, leaving older
    /// labels as they were, when any needed row or the hero attributes are missing.
    /// </summary>
    public void SetSkillInfo(int heroId, int AmuletIndex, int AmulectStrengthIndex, int Itemid, bool HaveCompose)
    {
        AmuletData amuletDataByIndex = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex(AmuletIndex);
        // A missing amulet row stops the call before any field is stored; the row itself is not
        // read further.
        if (amuletDataByIndex == null)
        {
            return;
        }
        this._HaveCompose = HaveCompose;
        this.m_HeroIndex = heroId;
        this.m_ItemID = Itemid;
        this.m_AmuletStrengtIndex = AmulectStrengthIndex;
        this.m_AmuletIndex = AmuletIndex;
        this.m_LabelLv.SetActiveEx(true);
        this._SkillMaxGo.SetActiveEx(false);
        AmuletStrength amuletStrengthByIndex = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex(AmulectStrengthIndex);
        AmuletStrength str2 = null;
        if (amuletStrengthByIndex == null)
        {
            return;
        }
        // At the maximum level the current row's own costs are shown. For example, with a maximum
        // of 10, StrengthLv 10 shows the level-10 costs and StrengthLv 4 shows the level-5 costs.
        if (amuletStrengthByIndex.StrengthLv == base.GetSkillLvMax(AmuletIndex))
        {
            str2 = amuletStrengthByIndex;
        }
        else
        {
            str2 = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByLevel(amuletStrengthByIndex.StrengthLv + 1, amuletStrengthByIndex.ItemID);
        }
        if (str2 == null)
        {
            return;
        }
        // m_Money takes PlayerData.Money for id 1 or the held count of the Cost1 item; when that
        // item is missing, m_Money keeps its old value at this point.
        if (str2.Cost1 == 1)
        {
            this.m_Money = (int) PlayerData.Instance.Money;
        }
        else if (PlayerData.Instance.GetItemFromID(str2.Cost1) != null)
        {
            this.m_Money = (int) PlayerData.Instance.GetItemFromID(str2.Cost1).ItemNum;
        }
        if (str2.Cost1 == 1)
        {
            this.m_LabelCost1.SetTextEx(str2.CostNum1.ToString());
        }
        else
        {
            CItem itemFromID = PlayerData.Instance.GetItemFromID(str2.Cost1);
            if (itemFromID != null)
            {
                // The held count is cast to int before the comparison. Holding 3 against a
                // CostNum1 of 5 picks the second tag and gives the text 3/5 around it.
                if ((int) itemFromID.ItemNum >= str2.CostNum1)
                {
                    this.m_LabelCost1.SetTextEx("[4eff00]" + itemFromID.ItemNum + "[-]/" + str2.CostNum1);
                }
                else
                {
                    this.m_LabelCost1.SetTextEx("[ff0000]" + itemFromID.ItemNum + "[-]/" + str2.CostNum1);
                }
                this.m_Money = (int) itemFromID.ItemNum;
            }
            else
            {
                this.m_LabelCost1.SetTextEx("[ff0000]0[-]/" + str2.CostNum1);
            }
        }
        // The second cost uses the same layout, but the held amount goes to m_Matreial; for id 1,
        // m_Matreial is left untouched.
        if (str2.Cost2 == 1)
        {
            this.m_LabelCost2.SetTextEx(str2.CostNum2.ToString());
        }
        else
        {
            CItem item2 = PlayerData.Instance.GetItemFromID(str2.Cost2);
            if (item2 != null)
            {
                if ((int) item2.ItemNum >= str2.CostNum2)
                {
                    this.m_LabelCost2.SetTextEx("[4eff00]" + item2.ItemNum + "[-]/" + str2.CostNum2);
                }
                else
                {
                    this.m_LabelCost2.SetTextEx("[ff0000]" + item2.ItemNum + "[-]/" + str2.CostNum2);
                }
                this.m_Matreial = (int) item2.ItemNum;
            }
            else
            {
                this.m_LabelCost2.SetTextEx("[ff0000]0[-]/" + str2.CostNum2);
            }
        }
        this.m_Cost1.Init(str2.Cost1, 0, 0);
        this.m_Cost2.Init(str2.Cost2, 0, 0);
        // Hero attributes use the current formation index. A missing hero returns after the costs
        // are drawn, but before the level, name, icon and lock state are updated.
        CHero attri = PlayerData.Instance.GetRoleAttribute(heroId, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (attri == null)
        {
            return;
        }
        // Level 0 shows an empty level label rather than lv.0.
        if (amuletStrengthByIndex.StrengthLv > 0)
        {
            string msg = "[de8623]lv." + amuletStrengthByIndex.StrengthLv.ToString();
            this.m_LabelLv.SetTextEx(msg);
        }
        else
        {
            this.m_LabelLv.SetTextEx(string.Empty);
        }
        this.m_LabelName.SetTextEx(amuletStrengthByIndex.StrengthName);
        this.m_SpriteIcon.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(amuletStrengthByIndex.Icon), false);
        // flag is true only when GetItemFromID returns items for both cost ids and each held count
        // reaches its CostNum.
        bool flag = false;
        if ((((PlayerData.Instance.GetItemFromID(str2.Cost2) != null) && (PlayerData.Instance.GetItemFromID(str2.Cost1) != null)) && ((int) PlayerData.Instance.GetItemFromID(str2.Cost1).ItemNum >= str2.CostNum1)) && ((int) PlayerData.Instance.GetItemFromID(str2.Cost2).ItemNum >= str2.CostNum2))
        {
            flag = true;
        }
        // Reduces to flag and level below maximum, then HaveCompose. For example, flag true, level
        // 9 of 10 and HaveCompose false hides the marker.
        this.m_SpriteUp.SetActiveEx(!(!flag || (amuletStrengthByIndex.StrengthLv >= base.GetSkillLvMax(AmuletIndex))) ? HaveCompose : false);
        int levelNeed = str2.LevelNeed;
        // With HaveCompose, the hero level decides. Below LevelNeed, the lock text shows and both
        // icon and button grey. Otherwise the button greys only at the maximum level and the icon
        // turns white.
        if (HaveCompose)
        {
            if ((int) attri.Level < levelNeed)
            {
                this.m_LabelLock.SetActiveEx(true);
                // The tip is a client format string filled with LevelNeed.
                this.m_LabelLock.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_AmuletSkillIcon1"), new object[] { levelNeed }));
                this.m_SpriteIcon.SetColorEx(Color.grey);
                UIGrayController.ToGray(this.m_SpriteButton, true);
            }
            else
            {
                this.m_LabelLock.SetActiveEx(false);
                if (amuletStrengthByIndex.StrengthLv >= base.GetSkillLvMax(AmuletIndex))
                {
                    UIGrayController.ToGray(this.m_SpriteButton, true);
                }
                else
                {
                    UIGrayController.ToGray(this.m_SpriteButton, false);
                }
                this.m_SpriteIcon.SetColorEx(Color.white);
            }
        }
        else
        {
            // Without HaveCompose the lock text still follows the level check, but the icon and
            // button are greyed in both cases.
            if ((int) attri.Level < levelNeed)
            {
                this.m_LabelLock.SetActiveEx(true);
                this.m_LabelLock.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_AmuletSkillIcon1"), new object[] { levelNeed }));
            }
            else
            {
                this.m_LabelLock.SetActiveEx(false);
            }
            this.m_SpriteIcon.SetColorEx(Color.grey);
            UIGrayController.ToGray(this.m_SpriteButton, true);
        }
    }

    public void InitGoldAndMaterial()
    {
    }

    /// <summary>
    /// Decides whether one more level can join the batch driven by PrepareUpgrad. It needs the
    /// current strength row, a formation, the formation hero with a non-empty relic list and an
    /// amulet row, and the level must be below the maximum. It then checks both costs against the
    /// list from GetAmuletStrengtCosthByLevel. A failed check returns false, usually after a tip or
    /// dialog.
    /// </summary>
    private bool SkillUpVerify(int AmuletIndex, int AmuletStrengthIndex)
    {
        AmuletStrength amuletStrengthByIndex = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex(AmuletStrengthIndex);
        if (amuletStrengthByIndex == null)
        {
            return false;
        }
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return false;
        }
        CHero attri = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (attri == null)
        {
            return false;
        }
        if (ListHelper.IsNullOrEmpty<clientmsg.RelicInfo>(attri.m_lstAmuletInfo))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet11"), true, TipsType.None);
            return false;
        }
        AmuletData amuletDataByIndex = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex(AmuletIndex);
        if (amuletDataByIndex == null)
        {
            return false;
        }
        // At the maximum level the button is greyed as well as the tip shown.
        if (amuletStrengthByIndex.StrengthLv >= base.GetSkillLvMax(AmuletIndex))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet6"), true, TipsType.None);
            UIGrayController.ToGray(this.m_SpriteButton, true);
            return false;
        }
        List<int> strengtCosthByLevel = new List<int>();
        // Cost lookup spans from the held level to the level after the m_UpLv levels already
        // counted in this batch; element 0 is read as the first cost and
        // element 1 as the second, so a list with one element throws below.
        strengtCosthByLevel.AddRange(CsharpSingleton<DataLoad>.Instance.GetAmuletStrengtCosthByLevel(amuletStrengthByIndex.StrengthLv, amuletStrengthByIndex.StrengthLv + this.m_UpLv + 1, amuletStrengthByIndex.ItemID));
        // An empty cost list ends the batch with no tip.
        if (ListHelper.IsNullOrEmpty<int>(strengtCosthByLevel))
        {
            return false;
        }
        int num = strengtCosthByLevel[0];
        // A Cost1 id of 1 is compared with PlayerData.Money. Ids 0x33 and 20 open a yes/no dialog
        // leading to OnConfirmSkipActivity, shown only when CanShowTips holds. Any other id shows
        // a plain tip.
        if (amuletStrengthByIndex.Cost1 == 1)
        {
            if ((int) PlayerData.Instance.Money < num)
            {
                // Returns the purchase box's own result directly and skips the Cost2 checks, so
                // PrepareUpgrad counts a level whenever that result is true.
                return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, false);
            }
        }
        else if ((amuletStrengthByIndex.Cost1 == 0x33) || (amuletStrengthByIndex.Cost1 == 20))
        {
            CItem itemFromID = PlayerData.Instance.GetItemFromID(amuletStrengthByIndex.Cost1);
            if (itemFromID == null)
            {
                if (this.CanShowTips)
                {
                    SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength8"), new MessageBox.DelegateObject(this.OnConfirmSkipActivity), null);
                }
                return false;
            }
            if ((int) itemFromID.ItemNum < strengtCosthByLevel[0])
            {
                if (this.CanShowTips)
                {
                    SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength8"), new MessageBox.DelegateObject(this.OnConfirmSkipActivity), null);
                }
                return false;
            }
        }
        else
        {
            CItem item3 = PlayerData.Instance.GetItemFromID(amuletStrengthByIndex.Cost1);
            if ((item3 == null) || ((int) item3.ItemNum < strengtCosthByLevel[0]))
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ComposeItemPanel2"), true, TipsType.None);
                return false;
            }
        }
        // Cost2 follows the same three cases, using element 1 of the cost list.
        if (amuletStrengthByIndex.Cost2 == 1)
        {
            // For a currency second cost this compares against PlayerData.Money, as the first
            // cost does.
            if ((int) PlayerData.Instance.Money < strengtCosthByLevel[1])
            {
                return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, false);
            }
        }
        else if ((amuletStrengthByIndex.Cost2 == 0x33) || (amuletStrengthByIndex.Cost2 == 20))
        {
            CItem item2 = PlayerData.Instance.GetItemFromID(amuletStrengthByIndex.Cost2);
            if (item2 == null)
            {
                if (this.CanShowTips)
                {
                    SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength8"), new MessageBox.DelegateObject(this.OnConfirmSkipActivity), null);
                }
                return false;
            }
            if ((int) item2.ItemNum < strengtCosthByLevel[1])
            {
                if (this.CanShowTips)
                {
                    SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength8"), new MessageBox.DelegateObject(this.OnConfirmSkipActivity), null);
                }
                return false;
            }
        }
        else
        {
            CItem item4 = PlayerData.Instance.GetItemFromID(amuletStrengthByIndex.Cost2);
            if ((item4 == null) || ((int) item4.ItemNum < strengtCosthByLevel[1]))
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ComposeItemPanel2"), true, TipsType.None);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Yes/no callback for the shortage dialog. On true it opens UI_Activity with an ArrayList
    /// holding a new list of the first activity entries, empty when there are none, followed by 2
    /// and 1. On false nothing happens.
    /// </summary>
    private void OnConfirmSkipActivity(bool value, object param)
    {
        if (value)
        {
            List<clientmsg.Event> item = new List<clientmsg.Event>();
            if (CsharpSingleton<ActivityData>.Instance.GetActivityLst1() != null)
            {
                // AddRange copies the entries, so UI_Activity receives its own list object.
                item.AddRange(CsharpSingleton<ActivityData>.Instance.GetActivityLst1());
            }
            ArrayList content = new ArrayList();
            content.Add(item);
            content.Add(2);
            content.Add(1);
            SceneCommon.Instance.OpenUI(UIFlag.UI_Activity, content);
        }
    }

    /// <summary>
    /// One step of a repeated upgrade. It ends the guide step, then either verifies and counts one
    /// more level with a local redraw, or stops the batch, which sends what was counted. For
    /// example, three passing steps and then a failing one send a single request for 3 levels.
    /// </summary>
    public override void PrepareUpgrad()
    {
        base.PrepareUpgrad();
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "RelicStrenth1");
        if (!this.SkillUpVerify(this.m_AmuletIndex, this.m_AmuletStrengtIndex))
        {
            this.StopUpgrad();
        }
        else
        {
            // m_UpLv grows before the redraw, so the next SkillUpVerify prices one more level.
            this.m_UpLv++;
            this.ShowSkillUpgrade();
        }
    }

    /// <summary>
    /// Sends the accumulated m_UpLv levels as one request and then resets the count; nothing is
    /// sent when the count is below 1.
    /// </summary>
    public override void StopUpgrad()
    {
        base.StopUpgrad();
        if (this.m_UpLv < 1)
        {
            return;
        }
        // These attributes use formation index 0 and only supply the profession for the job
        // lookup.
        CHero attri = PlayerData.Instance.GetRoleAttribute(this.m_HeroIndex, 0);
        if (attri == null)
        {
            return;
        }
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int) attri.Profession);
        if (job == null)
        {
            return;
        }
        AmuletStrength amuletStrengthByIndex = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex(this.m_AmuletStrengtIndex);
        if (amuletStrengthByIndex == null)
        {
            return;
        }
        // A negative formation HeroIndex sends the job's profession with the flag true; otherwise
        // it sends the formation HeroIndex with false. m_ItemID and the row's ItemID go along in
        // both cases.
        if (CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex < 0)
        {
            NetMsg.Instance.SendmsgReqStrRelic((uint) job.Profession, (uint) this.m_ItemID, (uint) amuletStrengthByIndex.ItemID, true, (uint) this.m_UpLv);
        }
        else
        {
            NetMsg.Instance.SendmsgReqStrRelic((uint) CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, (uint) this.m_ItemID, (uint) amuletStrengthByIndex.ItemID, false, (uint) this.m_UpLv);
        }
        // The reset happens only after a send; any early return above leaves m_UpLv as it was.
        this.m_UpLv = 0;
    }

    /// <summary>
    /// Redraws through SetSkillInfo, then shows a tip for the gain and plays an effect. The gain is
    /// the first non-zero AddNum1..3 of the current row minus the same field on the row one level
    /// below. For example, an AddNum1 of 30 at level 4 and 20 at level 3 reports Add1 with 10. With
    /// no row below, as at level 0, it stops after the redraw.
    /// </summary>
    private void ShowSkillUpgrade()
    {
        AmuletStrength amuletStrengthByIndex = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex(this.m_AmuletStrengtIndex);
        if (amuletStrengthByIndex == null)
        {
            return;
        }
        AmuletStrength strength2 = null;
        if (amuletStrengthByIndex.StrengthLv != base.GetSkillLvMax(this.m_AmuletIndex))
        {
            strength2 = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByLevel(amuletStrengthByIndex.StrengthLv + 1, amuletStrengthByIndex.ItemID);
            if (strength2 == null)
            {
                return;
            }
        }
        else
        {
            strength2 = amuletStrengthByIndex;
        }
        // SetSkillInfo runs before the tip, so the labels match the stored index even when no gain
        // is found.
        this.SetSkillInfo(this.m_HeroIndex, this.m_AmuletIndex, amuletStrengthByIndex.Index, this.m_ItemID, this._HaveCompose);
        AmuletStrength strength3 = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex(this.m_AmuletStrengtIndex);
        if (strength3 == null)
        {
            return;
        }
        AmuletStrength strength4 = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByLevel(strength3.StrengthLv - 1, strength3.ItemID);
        if (strength4 == null)
        {
            return;
        }
        if (strength2 == null)
        {
            return;
        }
        int jewelChange = 0;
        int jewelNumber = 0;
        // Only the first non-zero AddNum is reported. When all three are zero, both values stay 0
        // and the text from GetJewelSetDes decides whether a tip appears.
        if (amuletStrengthByIndex.AddNum1 != 0)
        {
            jewelChange = amuletStrengthByIndex.Add1;
            jewelNumber = amuletStrengthByIndex.AddNum1 - strength4.AddNum1;
        }
        else if (amuletStrengthByIndex.AddNum2 != 0)
        {
            jewelChange = amuletStrengthByIndex.Add2;
            jewelNumber = amuletStrengthByIndex.AddNum2 - strength4.AddNum2;
        }
        else if (amuletStrengthByIndex.AddNum3 != 0)
        {
            jewelChange = amuletStrengthByIndex.Add3;
            jewelNumber = amuletStrengthByIndex.AddNum3 - strength4.AddNum3;
        }
        string str = string.Empty + ItemHelper.GetJewelSetDes(jewelChange, jewelNumber, "[ffe400]", 0);
        if (!StringHelper.IsNullOrBlank(str))
        {
            base.ShowSkillTips(str, true);
        }
        // The effect plays only at level 1 and above.
        if (strength3.StrengthLv >= 1)
        {
            base.PlaySkillUpeffect();
        }
    }

    /// <summary>
    /// Runs for every strengthen reply, but acts only when the reply's strid matches the current
    /// row's ItemID and the formation hero exists. It takes the first entry in lststrindex whose
    /// row has the same ItemID as the new strength index. It then replaces the hero's relic list
    /// with the received entry, notifies DelegateRefreshSkill and redraws.
    /// </summary>
    private void AckLevelUp(clientmsg.msgAckStrRelic msg)
    {
        AmuletStrength amuletStrengthByIndex = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex(this.m_AmuletStrengtIndex);
        if (amuletStrengthByIndex == null)
        {
            return;
        }
        if (amuletStrengthByIndex.ItemID != msg.strid)
        {
            return;
        }
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        CHero roleAttributeNotClone = PlayerData.Instance.GetRoleAttributeNotClone(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (roleAttributeNotClone == null)
        {
            return;
        }
        // num stays 0 when no entry matches, and m_AmuletStrengtIndex then becomes 0.
        int num = 0;
        using (List<uint>.Enumerator enumerator = msg.relicInfo.lststrindex.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                uint current = enumerator.Current;
                AmuletStrength strength2 = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex((int) current);
                if (strength2.ItemID == amuletStrengthByIndex.ItemID)
                {
                    num = (int) current;
                    break;
                }
            }
        }
        this.m_AmuletStrengtIndex = num;
        this.m_AmuletIndex = (int) msg.relicInfo.relicindex;
        // After these two lines the relic list of that hero object holds exactly one entry, the
        // relic from the reply.
        roleAttributeNotClone.m_lstAmuletInfo.Clear();
        roleAttributeNotClone.m_lstAmuletInfo.Add(msg.relicInfo);
        this.m_ItemID = (int) msg.relicInfo.itemid;
        if (this.DelegateRefreshSkill != null)
        {
            this.DelegateRefreshSkill(msg.relicInfo);
        }
        this.ShowSkillUpgrade();
    }

    /// <summary>
    /// Redraws only the two cost labels, together with m_Money or m_Matreial, when an item changes;
    /// the argument is not read. The row is the next level's, or the current one at the maximum
    /// level, as in SetSkillInfo. Here the second cost has no id-1 case and is always looked up as
    /// an item.
    /// </summary>
    private void RefreshItem(CItem item1)
    {
        AmuletStrength amuletStrengthByIndex = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex(this.m_AmuletStrengtIndex);
        if (amuletStrengthByIndex == null)
        {
            return;
        }
        AmuletStrength strength2 = null;
        if (amuletStrengthByIndex.StrengthLv == base.GetSkillLvMax(this.m_AmuletIndex))
        {
            strength2 = amuletStrengthByIndex;
        }
        else
        {
            strength2 = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByLevel(amuletStrengthByIndex.StrengthLv + 1, amuletStrengthByIndex.ItemID);
        }
        if (strength2 == null)
        {
            return;
        }
        if (strength2.Cost1 == 1)
        {
            this.m_LabelCost1.SetTextEx(strength2.CostNum1.ToString());
        }
        else
        {
            CItem itemFromID = PlayerData.Instance.GetItemFromID(strength2.Cost1);
            if (itemFromID != null)
            {
                if ((int) itemFromID.ItemNum >= strength2.CostNum1)
                {
                    this.m_LabelCost1.SetTextEx("[4eff00]" + itemFromID.ItemNum + "[-]/" + strength2.CostNum1);
                }
                else
                {
                    this.m_LabelCost1.SetTextEx("[ff0000]" + itemFromID.ItemNum + "[-]/" + strength2.CostNum1);
                }
                this.m_Money = (int) itemFromID.ItemNum;
            }
            else
            {
                this.m_LabelCost1.SetTextEx("[ff0000]0[-]/" + strength2.CostNum1);
            }
        }
        CItem item2 = PlayerData.Instance.GetItemFromID(strength2.Cost2);
        if (item2 != null)
        {
            if ((int) item2.ItemNum >= strength2.CostNum2)
            {
                this.m_LabelCost2.SetTextEx("[4eff00]" + item2.ItemNum + "[-]/" + strength2.CostNum2);
            }
            else
            {
                this.m_LabelCost2.SetTextEx("[ff0000]" + item2.ItemNum + "[-]/" + strength2.CostNum2);
            }
            this.m_Matreial = (int) item2.ItemNum;
        }
        else
        {
            this.m_LabelCost2.SetTextEx("[ff0000]0[-]/" + strength2.CostNum2);
        }
    }

    /// <summary>
    /// Same work as the CItem overload, for item-loss events; the index argument is not read.
    /// </summary>
    private void RefreshItem(int index)
    {
        AmuletStrength amuletStrengthByIndex = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex(this.m_AmuletStrengtIndex);
        if (amuletStrengthByIndex == null)
        {
            return;
        }
        AmuletStrength strength2 = null;
        if (amuletStrengthByIndex.StrengthLv == base.GetSkillLvMax(this.m_AmuletIndex))
        {
            strength2 = amuletStrengthByIndex;
        }
        else
        {
            strength2 = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByLevel(amuletStrengthByIndex.StrengthLv + 1, amuletStrengthByIndex.ItemID);
        }
        if (strength2 == null)
        {
            return;
        }
        if (strength2.Cost1 == 1)
        {
            this.m_LabelCost1.SetTextEx(strength2.CostNum1.ToString());
        }
        else
        {
            CItem itemFromID = PlayerData.Instance.GetItemFromID(strength2.Cost1);
            if (itemFromID != null)
            {
                if ((int) itemFromID.ItemNum >= strength2.CostNum1)
                {
                    this.m_LabelCost1.SetTextEx("[4eff00]" + itemFromID.ItemNum + "[-]/" + strength2.CostNum1);
                }
                else
                {
                    this.m_LabelCost1.SetTextEx("[ff0000]" + itemFromID.ItemNum + "[-]/" + strength2.CostNum1);
                }
                this.m_Money = (int) itemFromID.ItemNum;
            }
            else
            {
                this.m_LabelCost1.SetTextEx("[ff0000]0[-]/" + strength2.CostNum1);
            }
        }
        CItem item2 = PlayerData.Instance.GetItemFromID(strength2.Cost2);
        if (item2 != null)
        {
            if ((int) item2.ItemNum >= strength2.CostNum2)
            {
                this.m_LabelCost2.SetTextEx("[4eff00]" + item2.ItemNum + "[-]/" + strength2.CostNum2);
            }
            else
            {
                this.m_LabelCost2.SetTextEx("[ff0000]" + item2.ItemNum + "[-]/" + strength2.CostNum2);
            }
            this.m_Matreial = (int) item2.ItemNum;
        }
        else
        {
            this.m_LabelCost2.SetTextEx("[ff0000]0[-]/" + strength2.CostNum2);
        }
    }

    /// <summary>
    /// Single-level upgrade from a button press. It checks the formation hero, its relic list and
    /// the level cap, then the next row's CostNum1 and CostNum2 against holdings with the same
    /// three id cases as SkillUpVerify, and requests exactly 1 level. Each failed check returns
    /// after at most one tip or dialog, and nothing is sent.
    /// </summary>
    public void BtnLevelUp()
    {
        AmuletStrength amuletStrengthByIndex = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex(this.m_AmuletStrengtIndex);
        if (amuletStrengthByIndex == null)
        {
            return;
        }
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        CHero attri = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (attri == null)
        {
            return;
        }
        if (ListHelper.IsNullOrEmpty<clientmsg.RelicInfo>(attri.m_lstAmuletInfo))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet11"), true, TipsType.None);
            return;
        }
        // At the maximum level it shows a tip and greys the button, sending nothing.
        if (amuletStrengthByIndex.StrengthLv >= base.GetSkillLvMax(this.m_AmuletIndex))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet6"), true, TipsType.None);
            UIGrayController.ToGray(this.m_SpriteButton, true);
        }
        else
        {
            AmuletStrength strength2 = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByLevel(amuletStrengthByIndex.StrengthLv + 1, amuletStrengthByIndex.ItemID);
            if (strength2 == null)
            {
                return;
            }
            // The amulet row is only checked for existence.
            AmuletData amuletDataByIndex = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex(this.m_AmuletIndex);
            if (amuletDataByIndex == null)
            {
                return;
            }
            // Prices come from the next level's row, not from the cumulative list SkillUpVerify
            // uses; a gold shortfall here always stops.
            int num = strength2.CostNum1;
            if (strength2.Cost1 == 1)
            {
                if ((int) PlayerData.Instance.Money < num)
                {
                    SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, false);
                    return;
                }
            }
            else if ((strength2.Cost1 == 0x33) || (strength2.Cost1 == 20))
            {
                CItem itemFromID = PlayerData.Instance.GetItemFromID(strength2.Cost1);
                if (itemFromID == null)
                {
                    if (this.CanShowTips)
                    {
                        SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength8"), new MessageBox.DelegateObject(this.OnConfirmSkipActivity), null);
                    }
                    return;
                }
                if ((int) itemFromID.ItemNum < strength2.CostNum1)
                {
                    if (this.CanShowTips)
                    {
                        SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength8"), new MessageBox.DelegateObject(this.OnConfirmSkipActivity), null);
                    }
                    return;
                }
            }
            else
            {
                CItem item2 = PlayerData.Instance.GetItemFromID(strength2.Cost1);
                if (item2 != null)
                {
                    if ((int) item2.ItemNum < strength2.CostNum1)
                    {
                        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ComposeItemPanel2"), true, TipsType.None);
                        return;
                    }
                }
                else
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ComposeItemPanel2"), true, TipsType.None);
                    return;
                }
            }
            if (strength2.Cost2 == 1)
            {
                // As in SkillUpVerify, a currency second cost is checked against PlayerData.Money.
                if ((int) PlayerData.Instance.Money < strength2.CostNum2)
                {
                    SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, false);
                    return;
                }
            }
            else if ((strength2.Cost2 == 0x33) || (strength2.Cost2 == 20))
            {
                CItem item3 = PlayerData.Instance.GetItemFromID(strength2.Cost2);
                if (item3 == null)
                {
                    if (this.CanShowTips)
                    {
                        SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength8"), new MessageBox.DelegateObject(this.OnConfirmSkipActivity), null);
                    }
                    return;
                }
                if ((int) item3.ItemNum < strength2.CostNum2)
                {
                    if (this.CanShowTips)
                    {
                        SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength8"), new MessageBox.DelegateObject(this.OnConfirmSkipActivity), null);
                    }
                    return;
                }
            }
            else
            {
                CItem item4 = PlayerData.Instance.GetItemFromID(strength2.Cost2);
                if (item4 != null)
                {
                    if ((int) item4.ItemNum < strength2.CostNum2)
                    {
                        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ComposeItemPanel2"), true, TipsType.None);
                        return;
                    }
                }
                else
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ComposeItemPanel2"), true, TipsType.None);
                    return;
                }
            }
            // The profession comes from the formation hero's attributes and is sent only when
            // HeroIndex is negative.
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int) attri.Profession);
            if (job == null)
            {
                return;
            }
            if (CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex < 0)
            {
                NetMsg.Instance.SendmsgReqStrRelic((uint) job.Profession, (uint) this.m_ItemID, (uint) amuletStrengthByIndex.ItemID, true, 1);
            }
            else
            {
                NetMsg.Instance.SendmsgReqStrRelic((uint) CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, (uint) this.m_ItemID, (uint) amuletStrengthByIndex.ItemID, false, 1);
            }
        }
    }

    /// <summary>
    /// Signature of DelegateRefreshSkill, which receives the relic info from the server reply.
    /// </summary>
    public delegate void RefreshSkill(clientmsg.RelicInfo info);
}
