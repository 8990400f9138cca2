/*
 * Fills the hunt reward panel from a msgGetHuntRewardRes. It destroys the previous icons, counts
 * the money label up from 0, and creates one ItemIcon per drop entry under the grid. With more
 * than 15 drops the scroll bar is animated from 1 to 0 to sweep through the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_GuildPetAward : MonoBehaviour
{

    [SerializeField]    private ItemIcon _itemIcon;
    [SerializeField]    private UIScrollBar _scrowBar;
    [SerializeField]    private UIGrid _Grid;
    [SerializeField]    private UILabel _moneyAwards;
    private List<ItemIcon> _listIcons = new List<ItemIcon>();
    public void Init(clientmsg.msgGetHuntRewardRes msg)
    {
        _Grid.Reposition();
        List<Transform> listGrid = _Grid.GetChildList();
        if (listGrid.Count > 0)
        {
            Transform trsChild;
            foreach (var item in listGrid)
            {
                trsChild = item;
 
                _Grid.RemoveChild(trsChild);
                trsChild.transform.parent = null;
                GameObject.Destroy(trsChild.gameObject);
            }
        }
        _listIcons.Clear();
        // A null drop returns after the old icons are gone and leaves the money label untouched.
        if (null == msg.drop)
            return;
        var list = msg.drop;
        if (msg.AddMoney >= 0)
            StartCoroutine(TweeenNum(_moneyAwards, 0, (int)msg.AddMoney));
        else
            _moneyAwards.SetTextEx("0");
        for (int i = 0; i < list.Count; i++)
        {
            ItemIcon t = GameObject.Instantiate(_itemIcon) as ItemIcon;
            t.transform.parent = _Grid.transform;
            t.transform.localScale = Vector3.one;
            CItem itemData = new CItem();
            itemData.ItemID = list[i].id;
            itemData.ItemNum = list[i].num;
            t.Init(itemData,false);
            _listIcons.Add(t);

        }
        _Grid.Reposition();
        if (list.Count > 15)
        {
            // This coroutine runs on SceneCommon, so it keeps going if this panel is deactivated.
            SceneCommon.Instance.StartCoroutine(TweenIconsList(_scrowBar, 0.5f));
        }
        else if (null != _scrowBar)
        {
            _scrowBar.value = 0;
        }

    }
    private IEnumerator TweeenNum(UILabel _label, int from, int to)
    {
        if (null == _label)
            yield break;
        // The step per frame is a hundredth of the gap, clamped to 20..1000. A target of 5000
        // rises by 50 over 100 frames, and 500 rises by 20 over 25 frames.
        int interval = Mathf.Clamp(Mathf.Abs(to - from) / 100, 20, 1000);
        while (from < to)
        {
            from += interval;
            if (from > to) from = to;
            _label.SetTextEx(from.ToString());
            yield return null;
        }
        _label.SetTextEx(to.ToString());
    }
    private IEnumerator TweenIconsList(UIScrollBar scrowBar, float time)
    {
        if (null == scrowBar)
            yield break;
        float curTime = 0f;
        // Waits one frame, then moves value linearly from 1 toward 0 over time seconds.
        yield return null;
        while (curTime < time)
        {
            scrowBar.value = Mathf.Lerp(1, 0, curTime / time);
            curTime += Time.deltaTime;
            yield return null;
        }
    }
    public void OnBtnReturn()
    {
        this.SetActiveEx(false);
    }
}
