/*
 * Fills a hero grid with every hero in PlayerData.MasterList, sorted by power from highest to
 * lowest, and marks the hero of the given formation as selected. Clicking another hero's head
 * raises HeadClick with that hero's index.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_ChangeHero : MonoBehaviour {
	
    [SerializeField]
    private UI_HeroGrid m_Grid;

	[SerializeField]
	private UITexture m_TextureChangeJob;

    private int curIndex = 0;
    public DelegateHead HeadClick;

	public void Init(CFormation curHero)
	{
        
		List<CHero> array = new List<CHero>();

		//load texture;
		m_TextureChangeJob.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("bjt"));

		if (curHero != null)
		{
            curIndex = curHero.HeroIndex;
		}
        else
        {
            curIndex = 0;
        }

		foreach (KeyValuePair<int, CHero> item in PlayerData.Instance.MasterList)
		{
            array.Add(item.Value);
		}

        // With no heroes, the grid is not initialized and keeps whatever it showed before.
        if (array.Count == 0)
        {
            return;
        }

        array.Sort((x, y) => (int)y.Power - (int)x.Power);//根据战斗力由高到低的次序进行排序

        List<int> heroArray = new List<int>();
        for (int i = 0; i < array.Count; i++)
        {
            heroArray.Add((int)(array[i].Index));
        }

        m_Grid.Init(heroArray, OnItemInit);


	}


    void OnItemInit(HeroHeadIcon icon, int index)
    {
        CHero hero = PlayerData.Instance.GetRoleAttribute(index);
		if (hero == null)
		{
            return;
		}        

        icon.Init(hero.Star, (int)hero.Level, (int)hero.Power, hero.Head, hero.JobLoaction, index, -1);
        icon.DelegateClick = OnBtnHead;

        icon.Select(curIndex == index);
    }

    void OnBtnHead(HeroHeadIcon icon)
    {
        // Clicking the selected hero again is ignored. curIndex is set only in Init, so a click
        // never moves the highlight by itself.
        if (curIndex == icon.Index)
        {
            return;
        }
        if (HeadClick != null)
        {
            HeadClick(icon.Index);
        }
    }
    public delegate void DelegateHead(int heroIndex);
}
