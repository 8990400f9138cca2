/*
 * Popup listing several rewards. Init takes (item id, count) pairs, rebuilds the grid with one
 * copy of the icon template per pair, repositions it and stretches the background to fit. The
 * grid's child count after the rebuild drives the background width, so the old cells must be gone
 * first.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageBoxItems : MessageBox
{
    [SerializeField]
    private ItemIcon _itemIcon = null;

    /// <summary>
    /// 列表
    /// </summary>
    [SerializeField]
    private UIGrid _grid = null;

    /// <summary>
    /// 背景
    /// </summary>
    [SerializeField]
    private UISprite _spriteBack = null;

    /// <summary>
    /// 背景的基础长度
    /// </summary>
    public int SpriteBackBaseWith = 214;

    public void Init(List<KeyValuePair<int, int>> _listItems)
    {
        // Null or empty input, or a missing template or grid, leaves the previous cells as they
        // are.
        if (ListHelper.IsNullOrEmpty(_listItems))
        {
            return;
        }

        if (null == _itemIcon || null == _grid)
        {
            return;
        }

        //清空
        List<Transform> lst = _grid.GetChildList();
        if (lst.Count > 0)
        {
            foreach (var item in lst)
            {
                _grid.RemoveChild(item);
                // Destroy only takes effect at the end of the frame, so each cell is detached
                // first to keep it out of the reposition and the width count.
                item.transform.parent = null;
                Destroy(item.gameObject);
            }
        }

        for (int i = 0; i < _listItems.Count; i++)
        {
            ItemIcon cell = Instantiate(_itemIcon) as ItemIcon;

            if (null == cell)
            {
                continue;
            }

            cell.Init(_listItems[i].Key, _listItems[i].Value, 0);

            cell.transform.parent = _grid.transform;
            cell.transform.localPosition = Vector3.zero;
            cell.transform.localScale = Vector3.one;
        }

        //重排列表
        _grid.Reposition();

        //计算板图长度
        CacultBackWith();
    }

    /// <summary>
    /// 计算板图长度
    /// </summary>
    private void CacultBackWith()
    {
        if ((null != _spriteBack) && (null != _grid))
        {
            // Example: base 214, cell width 100, three cells and grid scale 1 give 214 + 300 =
            // 514.
            _spriteBack.width = SpriteBackBaseWith + (int)(_grid.cellWidth * _grid.GetChildList().Count * _grid.transform.GetLocalScaleX());
        }
    }
}
