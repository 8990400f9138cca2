/*
 * Shows the hero pool of the gold or diamond gacha in a looping grid. The hero ids come from JSON
 * integer arrays stored in DataLoad text entries. They are ordered by job star, and each grid cell
 * is filled through OnHerosIconInit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GachaPreview : MonoBehaviour
{
    [SerializeField]
    private UI_HeroGrid _Grid;
    [SerializeField]
    private UIToggle _ToggleGold;
    [SerializeField]
    private UIToggle _ToggleDiamond;

    public GachaPreview()
    {
    }

    private void Init(int kind)
    {
        List<int> list = new List<int>();
        // Kind 1 reads the gold list and kind 2 the diamond list; any other kind gives the grid an
        // empty list.
        if (kind == 1)
        {
            string text = CsharpSingleton<DataLoad>.Instance.enumText("GoldGachaHeros");
            list = new List<int>(JsonHelper.ToIntArray(text));
        }
        else if (kind == 2)
        {
            string text2 = CsharpSingleton<DataLoad>.Instance.enumText("DiamondGachaHeros");
            list = new List<int>(JsonHelper.ToIntArray(text2));
        }
        list.Sort((int a, int b) => {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(a);
            if (job == null)
            {
                return 0;
            }
            Job job2 = CsharpSingleton<DataLoad>.Instance.GetJob(b);
            if (job2 == null)
            {
                return 0;
            }
            int num = 0;
            int num2 = 0;
            if (job.Star > job2.Star)
            {
                num += 100;
            }
            if (job2.Star > job.Star)
            {
                num2 += 100;
            }
            // Returns 100 when a has more stars, so lower-star heroes come first. Equal stars, or
            // a missing job, compare as 0, and since List.Sort is not stable such heroes may end
            // up in any order.
            return num - num2;
        });
        this._Grid.Init(list, new UI_LoopGrid<HeroHeadIcon, int>.DelegateHandler(this.OnHerosIconInit));
    }

    public void Init()
    {
        if (null != this._ToggleGold)
        {
            this._ToggleGold.SetState(true);
        }
        this.Init(1);
    }

    private void OnHerosIconInit(HeroHeadIcon icon, int profession)
    {
        icon.Init_Gacha(profession);
    }

    public void OnTooggle(bool value, int kind)
    {
        // Ignoring value false stops the toggle that is being switched off from reloading the
        // grid.
        if (value)
        {
            this.Init(kind);
        }
    }

    public void OnBtnClose()
    {
        this.SetActiveEx(false);
    }
}
