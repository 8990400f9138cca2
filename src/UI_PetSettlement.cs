/*
 * Plays the pet seek result panel as four staged reveals. Init stores the server reply and
 * schedules Show0 to Show3 by name with Invoke at 0, 0.1, 0.2 and 0.4 seconds. Those methods show
 * the event name, tween the hunger, love and summed gold counters, update the pet icons, and then
 * list the drops one by one. IsShowOver is set true only at the end of the drop coroutine, and
 * until then OnBtnClose ignores clicks; afterwards it closes the panel and refreshes two
 * achievement types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using clientmsg;


public class UI_PetSettlement : MonoBehaviour {

    private const float SHOW0TIME = 0.0f;
    private const float SHOW1TIME = 0.1f;
    private const float SHOW2TIME = 0.2f;
    private const float SHOW3TIME = 0.4f;
	
    [SerializeField]
    private UILabel _LabelSeekName;
	
    [SerializeField]
    private List<UI_PetSettlementIcon> _ListPetSeekIcon = new List<UI_PetSettlementIcon>();
    [SerializeField]
    private UI_BatterItemIcon _itemIcon;
    [SerializeField]
    private UIGrid _ItemGrid;
    [SerializeField]
    private AudioClip _ItemClip;
    private List<UI_BatterItemIcon> _listItemIcons = new List<UI_BatterItemIcon>();

    [SerializeField]
    private UI_PetSeek _PeekSeek;

    [SerializeField]
    private UILabel _LabelHungry;
    [SerializeField]
    private UILabel _LabelLove;
    [SerializeField]
    private UILabel _LabelMoney;

    //第0显示区域
    [SerializeField]
    private GameObject _Show0;
    //第1显示区域
    [SerializeField]
    private GameObject _Show1;
    //第2显示区域
    [SerializeField]
    private GameObject _Show2;
    //第3显示区域
    [SerializeField]
    private GameObject _Show3;

    /// <summary>
    /// Reply kept for the delayed Show methods, which read seek_index, add_for_show and drop from
    /// it.
    /// </summary>
    msgAckSeekPet _msg;
    bool IsShowOver = false;

    public void Init(msgAckSeekPet msg)
    {
      if(msg == null)
	  {
	    return ;
	  }

      _Show0.SetActiveEx(false);
      _Show1.SetActiveEx(false);
      _Show2.SetActiveEx(false);
      _Show3.SetActiveEx(false);

	  _msg = msg;
      // Invoke resolves methods by their name string, so renaming Show0 to Show3 stops these
      // reveals without any compile error.
      Invoke("Show0", SHOW0TIME);
      Invoke("Show1", SHOW1TIME);
      Invoke("Show2", SHOW2TIME);
      Invoke("Show3", SHOW3TIME);
      IsShowOver = false;
    }
    //区域0显示
    public void Show0()
    {
      if(null == _Show0)
	  {
        return ; 
	  }
      _Show0.SetActiveEx(true);

      PetSeekEvent seekevt = CsharpSingleton<DataLoad>.Instance.GetSeekEvent((int)_msg.seek_index);
      if(seekevt == null)
	  {
	    return ;
	  }
      _LabelSeekName.SetTextEx(seekevt.Name);
	}
    //区域1显示
    public void Show1()
    {
      if(null == _Show1)
	  {
        return ; 
	  }

      _Show1.SetActiveEx(true);
	  PetLoveRatio loveT = CsharpSingleton<DataLoad>.Instance.GetPetLoveFromSeekIndex((int)_msg.seek_index);
	  if(loveT == null)
	  {
	    return ;
	  }
	  PetHungryRatio hungryT = CsharpSingleton<DataLoad>.Instance.GetPetHungryFromSeekIndex((int)_msg.seek_index);
	  if(hungryT == null)
	  {
	    return ;
	  }
      int _Money = 0;
      // Gold is the sum of add_gold over all add_for_show entries.
      for(int i=0;i<_msg.add_for_show.Count;i++)
      {
          _Money += _msg.add_for_show[i].add_gold;
      }
     
	  // These tweens run on SceneCommon.Instance, so they keep running even if this panel's
	  // GameObject is deactivated.
	  SceneCommon.Instance.StartCoroutine(TweeenNum(_LabelHungry,0,hungryT.Hungry));
	  SceneCommon.Instance.StartCoroutine(TweeenNum(_LabelLove,0,loveT.Love));
      SceneCommon.Instance.StartCoroutine(TweeenNum(_LabelMoney, 0, _Money));
    }
    //区域2显示
    public void Show2()
    {
      if(null == _Show2)
	  {
        return ; 
	  }
      _Show2.SetActiveEx(true);
      InitSeekIcon();
	}
    //区域3显示
    public void Show3()
    {
      if(null == _Show3)
	  {
        return ; 
	  }
      _Show3.SetActiveEx(true);
	  InitDrop(_msg.drop);
	}


    /// <summary>
    /// Shows one icon per DicOnArray key, drawn from the pet state before the seek, and hides the
    /// rest. Keys beyond the icon count are skipped, and nothing happens when fewer than SEEKPETNUM
    /// icons are assigned.
    /// </summary>
    public void InitSeekIconPre()
    {
      if(_ListPetSeekIcon.Count < PlayerData.SEEKPETNUM || _ListPetSeekIcon == null)
	  {
	    return;
	  }
      for(int i=0;i<_ListPetSeekIcon.Count;i++)
      {
        _ListPetSeekIcon[i].SetActiveEx(false) ;
      }

      int count = 0;
      foreach(var kv in PlayerData.Instance.DicOnArray)
      {
	        if(count < _ListPetSeekIcon.Count)
	        {
		      _ListPetSeekIcon[count].InitPre(kv.Key);
              _ListPetSeekIcon[count].SetActiveEx(true) ;
		    }
	        count ++;
      }
    }
    /// <summary>
    /// Visits DicOnArray in the same order as InitSeekIconPre, so each icon gets the pet whose
    /// starting level and exp it recorded, as long as the dictionary is unchanged in between. It
    /// leaves the icons' active states as they are.
    /// </summary>
    public void InitSeekIcon()
    {
      int count = 0;
      foreach(var kv in PlayerData.Instance.DicOnArray)
      {
	        if(count < _ListPetSeekIcon.Count)
	        {
		      _ListPetSeekIcon[count].Init(kv.Key, (int)_msg.seek_index);
		    }
	        count ++;
      }
   }
    protected void InitDrop(IList<DropItemInfo> Ilist )
    {
      if(Ilist == null)
      {
        return ;
      }

      // Unity only starts a coroutine on an object that is active in the hierarchy, so drops are
      // not listed while the panel is hidden.
      if(gameObject.activeInHierarchy && null != gameObject)
      {
        StartCoroutine(InitDropItems(Ilist,_ItemGrid, _listItemIcons));
      }
    }
    private IEnumerator InitDropItems(IList<DropItemInfo> Ilist,UIGrid ItemGrid, List<UI_BatterItemIcon> listItemIcons, float size = 1)
    {
        if (Ilist == null || null == ItemGrid || null == listItemIcons)
	  {
	    yield break;
	  }
	  if(listItemIcons==null)
	  {
	    yield break;
	  }

      // Old icons are removed from the grid and unparented before Destroy, because Destroy only
      // takes effect at the end of the frame.
      ItemGrid.Reposition();
      List<Transform> listChild = ItemGrid.GetChildList();
      foreach(Transform child in listChild)
      {
        ItemGrid.RemoveChild(child);
        child.transform.parent = null;
        Destroy(child.gameObject);
      }
      listItemIcons.Clear();

	  {
	    // Adds one icon per drop with a sound, repositioning the grid each time, and waits
	    // SHOW2TIME (0.2 s) between items, so five drops take about one second.
	    for(int i=0; i<Ilist.Count; i++)
	    {
		    UI_BatterItemIcon itemic = Instantiate(_itemIcon) as UI_BatterItemIcon;
		    CItem item = new CItem();
            item.ItemID = (int)Ilist[i].id;
            item.ItemNum = (int)Ilist[i].num;
		    itemic.Init(item, false, false, 0);
		    itemic.SetItemName();
		    listItemIcons.Add(itemic);

		    itemic.SetActiveEx(true);
		    itemic.transform.parent = ItemGrid.transform ;
		    itemic.transform.localPosition = Vector3.zero;
		    itemic.transform.localScale = Vector3.one * size ;
		    ItemGrid.Reposition();
		    NGUITools.PlaySound(_ItemClip);
			yield return new WaitForSeconds(SHOW2TIME); 
		}
      }
	  // Reached only after the last drop, which unlocks OnBtnClose; a guide step is then started
	  // when GetRelayIndex is non-zero.
	  IsShowOver = true;
	  if(GuideAgent.Instance.GetRelayIndex() != 0)
      {
          GuideAgent.Instance.StartGuide(25009, false);
      }
      
    }

	private IEnumerator TweeenNum(UILabel _label,int from,int to)
	{
	  if(null == _label)
	  {
	    yield break;
	  }
      // The step is a hundredth of the range, clamped to 20..1000, with one step per frame.
      // Example: 0 to 500 gives 500/100 = 5, raised to 20, so 25 frames; 0 to 250,000 gives 2,500,
      // capped at 1,000, so 250 frames. When to is not above from, the loop is skipped and the
      // final value is set at once.
      int interval = Mathf.Clamp(Mathf.Abs(to - from) / 100, 20, 1000);
      while(from < to)
	  {
	    from += interval;
		if(from > to)
		{
		  from = to;
		}
		_label.SetTextEx(from.ToString());
		yield return null;
	  }
      _label.SetTextEx(to.ToString());
	}

    /// <summary>
    /// Ignored until the drop list has finished.
    /// </summary>
    public void OnBtnClose()
    { 
      if(!IsShowOver)
	  {
	    return ;
	  }

      GuideAgent.Instance.EndGuide("Pet", "HuntClose");
      this.SetActiveEx(false);
      _PeekSeek.SetActiveEx(false);

      List<int> achList = new List<int>();
      achList.Add((int)ACHIEVEMENT_TYPE.PET_INVASION);
      achList.Add((int)ACHIEVEMENT_TYPE.PET_INVASION_EVENT);
      CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(achList);
    }
}
