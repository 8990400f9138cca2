/*
 * Turns on the nearest parent UIGrid, found once in Awake, whenever this object is enabled or
 * disabled; if no grid was found nothing happens.
 */
using UnityEngine;


public class UIGridRfresh : MonoBehaviour
{
    private UIGrid _uiGrid;
    void Awake()
    {
        _uiGrid = GetComponentInParent<UIGrid>();

    }
    void OnEnable()
    {
        if (null != _uiGrid)
        {
            _uiGrid.enabled = true;
        }
    }
    void OnDisable()
    {
        if (null != _uiGrid)
        {
            _uiGrid.enabled = true;
        }
    }
}
