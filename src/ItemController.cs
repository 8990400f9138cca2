/*
 * Switches one item-detail panel between a description view, an obtain-source view and a compose
 * view, and can re-parent it under one of several anchor transforms. The close events of both
 * child panels go to OnTrigerClose, which hides this controller. The subscriptions made in Start
 * are removed in OnDestroy, and both are skipped if either panel is unassigned.
 */
using UnityEngine;

/// <summary>
/// 物品详细信息界面的控制器
/// </summary>
public class ItemController : MonoBehaviour
{
    [SerializeField]
    private UI_ItemDesc _ItemDes;

    [SerializeField]
    private UI_Compose _ItemCompose;

    [SerializeField]
    private Transform _transRoot;

    [SerializeField]
    private Transform _TransPositionBag;

    [SerializeField]
    private Transform _TransPositionEquipe;

    [SerializeField]
    private Transform _TransPositonStar1;

    [SerializeField]
    private Transform _TransPositionStart2;

    [SerializeField]
    private Transform _TransPositionStart3;

    public ItemController()
    {
    }

    public void Start()
    {
        if (null == _ItemDes || null == _ItemCompose)
        {
            return;
        }
        _ItemDes.OnDelagateClose += OnTrigerClose;
        _ItemCompose.DelagateClose += OnTrigerClose;
    }

    public void OnDestroy()
    {
        if (null == _ItemDes || null == _ItemCompose)
        {
            return;
        }
        _ItemDes.OnDelagateClose -= OnTrigerClose;
        _ItemCompose.DelagateClose -= OnTrigerClose;
    }

    public void OpenItemDes(int itemIndex)
    {
        if (null == _ItemDes)
        {
            return;
        }
        _ItemDes.Init(itemIndex);
        _ItemDes.SetActiveReturn(true);
    }

    public void OpenObtain(int itemId)
    {
        if (null == _ItemDes)
        {
            return;
        }
        // Unlike OpenItemDes, this path passes an extra argument of 1, loads obtain info, hides
        // the compose panel and passes false to SetActiveReturn.
        _ItemDes.Init(itemId, 1);
        _ItemDes.InitObtain(itemId);
        _ItemCompose.SetActiveEx(false);
        _ItemDes.SetActiveReturn(false);
        _ItemDes.SetActiveEx(true);
    }

    public void OpenCompose(int ItemIndex)
    {
        if (null == _ItemDes)
        {
            return;
        }
        if (null == _ItemCompose)
        {
            return;
        }
        // The description is hidden before compose opens, and Open runs before InitComp loads the
        // item.
        _ItemDes.SetActiveEx(false);
        _ItemCompose.Open();
        _ItemCompose.InitComp(ItemIndex);
    }

    public void InitParent(int type)
    {
        // Maps type 1 to the bag anchor, 2 to the equip anchor and 3 to 5 to the star anchors; any
        // other value keeps the current parent but still resets the position.
        if (null == _transRoot ||
            null == _TransPositionBag ||
            null == _TransPositionEquipe ||
            null == _TransPositonStar1 ||
            null == _TransPositionStart2)
        {
            return;
        }
        int nType = type;
        switch (nType)
        {
            case 1:
                _transRoot.parent = _TransPositionBag;
                break;
            case 2:
                _transRoot.parent = _TransPositionEquipe;
                break;
            case 3:
                _transRoot.parent = _TransPositonStar1;
                break;
            case 4:
                _transRoot.parent = _TransPositionStart2;
                break;
            case 5:
                _transRoot.parent = _TransPositionStart3;
                break;
            default:
                break;
        }
        // A zero local position puts the panel exactly on its anchor; the parent is then switched
        // off and on again.
        _transRoot.localPosition = Vector3.zero;
        _transRoot.parent.SetActiveEx(false);
        _transRoot.parent.SetActiveEx(true);
    }

    public void OnTrigerClose()
    {
        this.SetActiveEx(false);
    }
}
