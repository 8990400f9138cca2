using System.Collections.Generic;
using UnityEngine;
using clientmsg;
using System.Collections;

/// <summary>
/// Dismantle screen. It swaps the filter list for a reward view, then plays the furnace effect, the
/// pet-skill trigger and the returned items in turn.
/// </summary>
public class UI_ContainerEquipDisposal : MonoBehaviour
{
    [SerializeField]
    private EquipsDisposalFilter _EquipFilter = null;
    [SerializeField]
    private UIGrid _EssenceGrid = null;
    [SerializeField]
    private ItemIcon _EssenceItemIcon = null;
    [SerializeField]
    private  List<UI_PetSkillIcon> _ListPetSkillsIcon = new List<UI_PetSkillIcon>();
    [SerializeField]
    private GameObject _EffectFurnaceGo;//The effet of the Furnace
    [SerializeField]
    private GameObject _PetSkillsGo;//The Destroy Pet skill go._

    [SerializeField]
    private GameObject _RewardsGo;//the items list after equip disposal.
    [SerializeField]
    private UIEventTrigger _triggerHide;
    #region Monobehaviour
    public  void OnEnable()
    {
        _EquipFilter.DelegateMsgDisposal += OnMsgDisposal;
        Init();
    }
    public  void OnDisable()
    {
        _EquipFilter.DelegateMsgDisposal -= OnMsgDisposal;
    }
    #endregion
        /// <summary>
        /// initialization.
        /// </summary>
    private void Init(bool value =true)
    {
        _EquipFilter.SetActiveEx(value);
        _RewardsGo.SetActiveEx(!value);
    }
    #region Msg callback.
    private void OnMsgDisposal(msgFenJieItemRes msg)
    {
        Init(false);//equip disposal items game object close.
        // The hide trigger stays off until every reward icon has appeared, so the view cannot be
        // closed mid-animation.
        _triggerHide.SetActiveEx(false);//trriger close.
        this._EffectFurnaceGo.SetActiveEx(false);//wick close.
        // Off then on restarts the furnace effect if it is already active.
        this._EffectFurnaceGo.SetActiveEx(true);//wick open.
        StartCoroutine(TweenItemToRurnace(msg));
      
    }
    #endregion

    /// <summary>
    ///   The animation of  the pet skills  and added item and disposal  items fly into the furnace.
    /// </summary>
    private IEnumerator TweenItemToRurnace(msgFenJieItemRes msg)
    {
        List<ItemInfo> _listTotalItems = new List<ItemInfo>();
        List<ItemInfo> _addExtraItem = new List<ItemInfo>();
        if (ListHelper.IsNullOrEmpty(_ListPetSkillsIcon))//If the icon of  the destroy pet skill you have not replenished  in the prefab. automatic quit coroutine.
        {
            yield break;
        }
        for (int i = 0; i < _ListPetSkillsIcon.Count; i++)
        {
            _ListPetSkillsIcon[i].SetActiveEx(false);//deactivate
        }
        // Only the trigger with the highest pet index is shown, but extra items from every trigger
        // count toward isShowPetSkills.
        int highestIndex = 0;
        if (msg.triggerInfo != null && msg.triggerInfo.Count >= 1)//If the trigger list is present and holds at least one entry.
        {
            for (int i = 0; i < msg.triggerInfo.Count; i++)
            {
                if(highestIndex < (int)msg.triggerInfo[i].pet_index)
                {
                    highestIndex = (int)msg.triggerInfo[i].pet_index;// get pet_index
                }
                _addExtraItem.AddRange(msg.triggerInfo[i].itemInfo);//get add items list.
            }
        }
        PrimpPetTrigerIcon(_ListPetSkillsIcon[0], highestIndex);//initialization pet skills icon.
        for (int i = 0; i < msg.item_list.Count; i++)
        {
            // Entries with zero count get no icon.
            if (msg.item_list[i].item_num > 0)
            {
                _listTotalItems.Add(msg.item_list[i]);
            }
        }
        bool isShowPetSkills = _addExtraItem.Count > 0;
        this._PetSkillsGo.SetActiveEx(isShowPetSkills); 
        // Waits 0.8 s for the furnace effect before the rewards appear, then shows one icon every
        // 0.1 s.
        yield return new WaitForSeconds(0.8f);
        _EssenceGrid.SetActiveEx(true);//open items Grid.
        ClearEssenceGrid();
        for (int i = 0; i < _listTotalItems.Count; i++)
        {
            PrimpAwardIcon(_listTotalItems[i]);
            yield return new WaitForSeconds(0.1f);
            
        }
        _triggerHide.SetActiveEx(true);
    }
    /// <summary>
    /// Destory animation finish a series of prefab.
    /// </summary>
    private void ClearEssenceGrid()
    {
        // GetChildList is iterated while children are removed from the grid. Each child is also
        // detached from its parent before Destroy, so a Reposition in the same frame skips it.
        foreach (var child in _EssenceGrid.GetChildList())
        {
            _EssenceGrid.RemoveChild(child);
            child.transform.parent = null;
            GameObject.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// initialization
    /// </summary>
    private void PrimpPetTrigerIcon(UI_PetSkillIcon icon, int Petindex)
    {
        PetAttr pet = PetData.Instance.GetPetFromIndex(Petindex);
        if (pet == null)
        {
            return;
        }
        Pet dataPet = DataLoad.Instance.GetPet(pet.PetId);
        if (dataPet == null)
        {
            return;
        }
        PetSkill skill = DataLoad.Instance.GetPetSkill(dataPet.SkillId);
        if (skill == null)
        {
            return;
        }
        // The null check only guards Init; SetActiveEx below still runs on a null icon.
        if (null != icon)
        {
            icon.Init(dataPet.SkillId, pet.Level, pet.Index, (int)dataPet.Rank);
        }
        icon.SetActiveEx(true);
    }

    /// <summary>
    /// Created equip disposal items and Initialization and open prefab.
    /// </summary>
    private void PrimpAwardIcon(clientmsg.ItemInfo info)
    {
        ItemIcon itemIcon = Object.Instantiate(_EssenceItemIcon) as ItemIcon;
        itemIcon.Init((int)info.item_id, (int)info.item_num, 0);
        itemIcon.SetName((int)info.item_id);
        itemIcon.SetIconNameColor(Color.white);
        itemIcon.SetNameEffect(UILabel.Effect.Outline8, Color.black);
        itemIcon.SetActiveEx(true);
        // The scale is reset after parenting. The tween then grows the icon from zero to full size
        // over 0.1 s, matching the delay between icons.
        itemIcon.transform.parent = _EssenceGrid.transform;
        itemIcon.transform.localPosition = Vector3.zero;
        itemIcon.transform.localScale = Vector3.one;
        TweenScale tween = itemIcon.gameObject.GetOrAddComponent<TweenScale>();
        tween.from = Vector3.zero;
        tween.to = Vector3.one;
        tween.duration = 0.1f;
        tween.tweenFactor = 0;
        tween.PlayForward();
        _EssenceGrid.Reposition();
        //play sound
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("daojuchuxian"));
    }
    //Btn.
    public void OnBtnHideReturnMats()
    {
        // Goes back to the filter view and destroys the reward icons.
        Init();
        ClearEssenceGrid();
    }
}
