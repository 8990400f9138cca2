/*
 * A looped grid of HeroHeadIcon cells fed with int and string pairs.
 */
using UnityEngine;
using System.Collections.Generic;


public class PlayerIconGrid:UI_LoopGrid<HeroHeadIcon, KeyValuePair<int, string> >
{
 
}
