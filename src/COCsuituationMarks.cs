/*
 * Shows a mark for each listed dot that is both occupied and has a resource value, and lays the
 * shown marks out in a grid.
 */
using System.Collections.Generic;
using UnityEngine;

public class COCsuituationMarks : MonoBehaviour
{
    [SerializeField]
    private UIGrid _Griddots;
    [SerializeField]
    private List<UI_COCocuppyMark> _listMarks = new List<UI_COCocuppyMark>();

    public void Init(List<int> list)
    {
        if (null == list)
        {
            return;
        }

        for (int i = 0; i < _listMarks.Count; i++)
        {
            // Occupation is judged by whether the mark's dot index appears in the given list.
            bool nIsOccupiedBySomeone = list.Contains(_listMarks[i].Index);
            
            bool nIsShowResource = false;

            ClashDot t_ClashDot = CsharpSingleton<DataLoad>.Instance.GetClashDot(_listMarks[i].Index);

            if( null == t_ClashDot )
            {
                nIsShowResource = false;
                Debug.LogError("error dot index!");
                // An unknown dot logs an error and leaves the method, so later marks keep their
                // old state and the grid is not repositioned.
                return;
            }
            else
            {
                nIsShowResource = ( 0 != t_ClashDot.ResourcePH );
            }

            bool IsShow = nIsOccupiedBySomeone && nIsShowResource;

            _listMarks[i].gameObject.SetActiveEx(IsShow);

            if (IsShow)
            {
                // Visible marks are parented to the grid and hidden ones to the grid's parent, so
                // Reposition lays out only the shown marks.
                _listMarks[i].transform.parent = _Griddots.transform;
            }
            else
            {
                _listMarks[i].transform.parent = _Griddots.transform.parent;
            }
        }

        _Griddots.Reposition();
    }
	
}
