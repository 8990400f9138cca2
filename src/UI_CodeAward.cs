/*
 * Fills a reward window from a code-award reply. It destroys the icons left from the last call,
 * creates one ItemIcon for each drop with a known item and a nonzero count, and lays them out in
 * the grid. It then scrolls or resets the scroll bar and passes the non-hero drops to
 * SceneCommon.ShowReward. When heroes were dropped, it shows each one after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using clientmsg;

public class UI_CodeAward : MonoBehaviour
{   
    [SerializeField]
    private ItemIcon _itemIcon;
    [SerializeField]
    private UIScrollBar _scrowBar;
    [SerializeField]
    private UIGrid _Grid;
    private List<ItemIcon> _listIcons=new List<ItemIcon>();

    
    public void Init(msgAckCodeAward msg)
    {
        if (null == msg)
        {
            return;
        }

        #region 删除上次残留物体
        // Cleanup runs before the drop checks, so a reply with a null or empty drop list still
        // clears the previous icons.
        List<Transform> gos = _Grid.GetChildList();
        if (gos.Count > 0)
        {
            foreach (Transform t in gos)
            {
                _Grid.RemoveChild(t);
                t.transform.parent = null;
                Destroy(t.gameObject);
            }
        }
        _listIcons.Clear();
        #endregion
        if (null == msg.drop)
        { 
            return; 
        }
        List<DropItemInfo> drops = msg.drop;
        if (drops.IsNullOrEmpty())
        {
            return;
        }

        List<KeyValuePair<int, int>> listNormal=new List<KeyValuePair<int,int>>();
        List<KeyValuePair<int, int>> listHero = new List<KeyValuePair<int, int>>();//新武将列表
        for (int i = 0; i < drops.Count; i++)
        {
            ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData((int)(drops[i].id));
            //item data
            if (null == item)
            {
                continue;
            }
            //num
            if (0 == drops[i].num)
            {
                continue;
            }
            // Both hero and non-hero drops get an icon; the split only decides which list goes to
            // ShowReward and which to ShowHero.
            KeyValuePair<int, int> keyValue = new KeyValuePair<int, int>((int)drops[i].id, (int)drops[i].num);
            //分门别类
            if (item.Kind==ItemType.Hero)
            {
                listHero.Add(keyValue);
            }
            else
            {
                listNormal.Add(keyValue);
            }
            //get icons
            ItemIcon go = Instantiate(_itemIcon) as ItemIcon;
            go.transform.parent = _Grid.transform;
            go.transform.localScale = Vector3.one;
            CItem citem = new CItem();
            citem.ItemID = (ObscuredInt)drops[i].id;
            citem.ItemNum = (ObscuredInt)drops[i].num;
            go.Init(citem, false, false, 0, 0);
            _listIcons.Add(go);
        }
        _Grid.Reposition();

        // The threshold counts raw drops, including any skipped above. More than 15 starts a
        // half-second scroll of the bar from 1 to 0, run on SceneCommon rather than on this
        // component.
        if (drops.Count > 15)
        {
            SceneCommon.Instance.StartCoroutine(TweenIconsList(_scrowBar, 0.5f));
        }
        else
        {
            if (null != _scrowBar)
            {
                _scrowBar.value = 0;
            }
        }

        SceneCommon.Instance.ShowReward(listNormal);

        if (listHero.Count > 0)
        {
            // Heroes wait 0.2 seconds per normal reward; for example, four normal drops delay them
            // by 0.8 seconds.
            StartCoroutine(ShowHero(listNormal.Count * 0.2f, listHero));
        }
    }

    IEnumerator TweenIconsList(UIScrollBar scrowBar, float time)
    {
        if (null==scrowBar)
        {
            yield break;
        }
        float curTime = 0; 
        // Waits one frame before moving the bar, then moves the value from 1 toward 0 in step with
        // elapsed frame time.
        yield return 1;
        while (curTime < time)
        {
            scrowBar.value = Mathf.Lerp(1, 0, curTime / time);
            curTime += Time.deltaTime;
            yield return 1;
        }
    }

    IEnumerator ShowHero(float time, List<KeyValuePair<int, int>> listHero)
    {        
        yield return new WaitForSeconds(time);
        for (int i = 0; i < listHero.Count; i++)
        {
            ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(listHero[i].Key);
            if (null == item)
            {
                continue;
            }
            // A hero item's ComposeTarget is used as the job ID; items or jobs missing from the
            // tables are skipped.
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(item.ComposeTarget);
            if (null == job)
            {
                continue;
            }
            SceneCommon.Instance.ShowHero(job.Profession);
        }

    }

    public void OnBtnReturn()
    {
        this.SetActiveEx(false);
    }

    
}
