/*
 * Handles the share activity: Init shows the first share reward in an icon, BtnShare starts a
 * platform share unless ActivityData.Share is set, in which case a tip is shown, and each
 * msgWexinRes received while enabled shows the first share activity's rewards. Rewards are split
 * into hero items and other items; resource amounts are taken from the item list for the reward
 * popup, and heroes are shown afterwards by a coroutine.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using clientmsg;

public class UI_ActivityShare : MonoBehaviour
{
    [SerializeField]
    ItemIcon icon;


    void OnEnable()
    {
        MessageDispatcher.msgWexinRes += Share;
    }

    void OnDisable()
    {
        MessageDispatcher.msgWexinRes -= Share;
    }

    /// <summary>
    /// Only Award1 and Number1 of the first share entry are shown; without a share entry the icon
    /// is left as it was.
    /// </summary>
    public void Init()
    {
        if (CsharpSingleton<DataLoad>.Instance.m_dicTypeLstActivity.ContainsKey((int)ActivityType.share) && CsharpSingleton<DataLoad>.Instance.m_dicTypeLstActivity[(int)ActivityType.share].Count >= 1)
        {
            icon.Init(CsharpSingleton<DataLoad>.Instance.m_dicTypeLstActivity[(int)ActivityType.share][0].Award1, CsharpSingleton<DataLoad>.Instance.m_dicTypeLstActivity[(int)ActivityType.share][0].Number1, 0);
        }
    }

    public void BtnShare()
    {
        if(CsharpSingleton<ActivityData>.Instance.Share)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FeastActivity6"), true, TipsType.None);
            return;
        }
        PlatformFactory.Share.Share();

    }

    /// <summary>
    /// Runs on every msgWexinRes while enabled and does not read the message's content.
    /// </summary>
    void Share(msgWexinRes msg)
    {
        if (CsharpSingleton<DataLoad>.Instance.m_dicTypeLstActivity.Count == 0)
        {
            return;
        }

        if (CsharpSingleton<DataLoad>.Instance.m_dicTypeLstActivity.ContainsKey((int)ActivityType.share))
        {
            NewActivity newActivity = null;
            if (CsharpSingleton<DataLoad>.Instance.m_dicTypeLstActivity[(int)ActivityType.share].Count > 0)
            {
                newActivity = CsharpSingleton<DataLoad>.Instance.m_dicTypeLstActivity[(int)ActivityType.share][0];
            }
            if (newActivity == null)
            {
                return;
            }
            List<KeyValuePair<int, int>> listItem = new List<KeyValuePair<int, int>>();
            List<KeyValuePair<int, int>> listHero = new List<KeyValuePair<int, int>>();
            List<ItemDrop> drops = new List<ItemDrop>();
            // Each of the four award slots is kept only when its count is non-zero; e.g. counts
            // 10, 0, 5, 0 give two drops.
            if (newActivity.Number1 != 0)
            {
                drops.Add(new ItemDrop(newActivity.Award1, newActivity.Number1));
            }
            if (newActivity.Number2 != 0)
            {
                drops.Add(new ItemDrop(newActivity.Award2, newActivity.Number2));
            }
            if (newActivity.Number3 != 0)
            {
                drops.Add(new ItemDrop(newActivity.Award3, newActivity.Number3));
            }
            if (newActivity.Number4 != 0)
            {
                drops.Add(new ItemDrop(newActivity.Award4, newActivity.Number4));
            }
            foreach (ItemDrop ItemDrop in drops)
            {
                ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(ItemDrop.ItemID);
                // Hero items go to a separate list so they can be shown after the reward popup.
                if (itemData.Kind == ItemType.Hero)
                {
                    listHero.Add(new KeyValuePair<int, int>(ItemDrop.ItemID, ItemDrop.ItemNum));
                }
                else
                {
                    listItem.Add(new KeyValuePair<int, int>(ItemDrop.ItemID, ItemDrop.ItemNum));
                }

            }
            // Each call takes a numeric resource id and listItem by ref; the five results go to
            // ShowReward in the order gold, diamond, honour, prestige, exp.
            int gold = ItemHelper.GetActivityResource(1, ref listItem);
            int diamond = ItemHelper.GetActivityResource(5, ref listItem);
            int honour = ItemHelper.GetActivityResource(3, ref listItem);
            int prestige = ItemHelper.GetActivityResource(4, ref listItem);
            int exp = ItemHelper.GetActivityResource(2, ref listItem);
            SceneCommon.Instance.ShowReward(listItem, gold, diamond, honour, prestige, exp);
            if (listHero.Count > 0)
            {
                // The delay scales with the items in listItem after the resource calls: 3 items
                // wait 0.6 s.
                StartCoroutine(this.ShowHero(listItem.Count * 0.2f, listHero));
            }
        }

    }


    /// <summary>
    /// Each hero item is resolved to its ComposeTarget job and shown by profession; an item or job
    /// that cannot be found is skipped.
    /// </summary>
    IEnumerator ShowHero(float time, List<KeyValuePair<int, int>> listHero)
    {
        yield return new WaitForSeconds(time);
        for(int i=0;i<listHero.Count;i++)
        {
            ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(listHero[i].Key);
            if (item == null)
            {
                continue;
            }
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(item.ComposeTarget);
            if (job == null)
            {
                continue;
            }
            SceneCommon.Instance.ShowHero(job.Profession);
        }
    }
}
