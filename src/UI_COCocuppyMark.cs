/*
 * Exposes a read-only index that the inspector limits to 1 through 25.
 */
using UnityEngine;

public class UI_COCocuppyMark : MonoBehaviour 
{
    [SerializeField, Range(1, 25)]
    private int _Index;

    public int Index {
        get { return _Index; }
    }
}
