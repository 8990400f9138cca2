/*
 * Shows a sprite only when a grid holds more children than IconLineCapicity, and checks again
 * after every reposition of that grid.
 */
using UnityEngine;

public class GridEasyState : MonoBehaviour
{

    #region 成员
    [SerializeField]private UIGrid _Grid;
    [SerializeField]private UISprite _SpriteArray;
    public int IconLineCapicity = 2;

    #endregion

    void Awake()
    {
        if (null == _Grid)
        {
            return;
        }
        // Init runs on every reposition rather than once, so the sprite follows children that are
        // added or removed later.
        _Grid.onReposition += Init;
    }
    void Destroy()
    {
        if (null == _Grid)
        {
            return;
        }
        _Grid.onReposition -= Init;
        
    }

    void Init()
    {
        if (null == _Grid || null == _SpriteArray)
        {
            return;
        }
        int childCount = _Grid.GetChildList().Count;
        // For example, with IconLineCapicity 2, three children show the sprite and two children
        // hide it.
        _SpriteArray.SetActiveEx((childCount > IconLineCapicity));
    }
}
