/*
 * Drives a pet-seek scene. Init spawns the hero and one model per entry in
 * PlayerData.Instance.DicOnArray, starts their run animation and sends a seek request. While the
 * component is enabled, the reply arrives in OnAckSeekPet, which starts a box, monster or food
 * coroutine according to the seek event's type. Each of these coroutines polls until OnWalkCom
 * sets _IsRunFinish, so the reveal waits for the walk to be reported done whether the reply comes
 * first or last. Every sequence ends in GetAwards, which opens the settlement panel with the same
 * message. All spawned models are kept in fields and destroyed on disable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_PetSeek : MonoBehaviour
{
    [SerializeField]
    private Transform _TransPetRoot;
    [SerializeField]
    private Transform _TransMasterRoot;
    [SerializeField]
    private UI_PetSettlement _Settlement;
    [SerializeField]
    private GameObject _ComShowgo;
    [SerializeField]
    private ItemIcon _FindItemFood;
    [SerializeField]
    private UISprite _FindBoxSprite;
    [SerializeField]
    private GameObject _FindBoxSpriteEffect;
    [SerializeField]
    private GameObject _FightEffectGo;
    [SerializeField]
    private Transform _TransCenterPoint;
    [SerializeField]
    private Transform _FindMonsterParent;
    [SerializeField]
    private UI_PetSkillIcon _TriggeredSkillIcon;
    [SerializeField]
    private UILabel _TriggeredSkillName;
    [SerializeField]
    private GameObject _FindMonsterRareEffect;
    [SerializeField]
    private Camera _MosterCamera;
    [SerializeField]
    private Camera _ItemFoodCamera;
  [SerializeField]
    private Transform _Trans1SeekPetPos;
    [SerializeField]
    private List<Transform> _list3SeekPetPos = new List<Transform>();
    [SerializeField]
    private List<Transform> _list2SeekPetPos = new List<Transform>();
    /// <summary>
    /// Pet models in the order DicOnArray is enumerated; SortPet, the animation calls and the food
    /// hand-out all use these indices.
    /// </summary>
    private List<GameObject> _ListPet = new List<GameObject>();
    private GameObject m_Avatar;
    
    /// <summary>
    /// The monster spawned by FindMoster; Update turns it toward the centre point only while this
    /// is set and active in the hierarchy.
    /// </summary>
    private GameObject m_FindMoster;
    /// <summary>
    /// Callback type for MoveModel; passing one also doubles that move's duration.
    /// </summary>
    delegate void FallBackHandler();
    private FallBackHandler DelegateCallBack;
    /// <summary>
    /// Gate shared by the three reveal coroutines: Init clears it and OnWalkCom sets it.
    /// </summary>
    private bool _IsRunFinish = false;
   
    public float modelZ = 1f;
    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable means seek replies are handled only while
    /// this panel is enabled.
    /// </summary>
    void OnEnable()
    {
        MessageDispatcher.msgAckSeekPet += OnAckSeekPet;
    }
    /// <summary>
    /// Models are destroyed before unsubscribing; a coroutine still running when the object is
    /// disabled is stopped by Unity.
    /// </summary>
    void OnDisable()
    {
        DestroyModels();
        MessageDispatcher.msgAckSeekPet -= OnAckSeekPet;
    }
    /// <summary>
    /// Order matters: models must exist before SortPet and PalyAn, and the flag is cleared before
    /// the request is sent, so a reply can't start a reveal early.
    /// </summary>
    public void Init() {
        LoadAvatar();
        foreach (var item in PlayerData.Instance.DicOnArray)
        {
            LoadPetModel(item.Key);
        }
        // All reveal widgets start hidden; the coroutines turn each one on at its own step.
        _ComShowgo.SetActiveEx(false);
        _FindItemFood.SetActiveEx(false);
        _FindBoxSprite.SetActiveEx(false);
        _FightEffectGo.SetActive(false);
        _FindBoxSpriteEffect.SetActiveEx(false);
        _TriggeredSkillIcon.SetActiveEx(false);
        SortPet();
        PalyAn("Run");
        PreInit();
        _IsRunFinish = false;
        OnSendPetSeekMsg();
    }
    /// <summary>
    /// The index sent is whatever PetData picks at random; the reply echoes a seek_index that
    /// OnAckSeekPet looks up as a seek event.
    /// </summary>
    public void OnSendPetSeekMsg()
    {
        int index = CsharpSingleton<PetData>.Instance.GetRandomPetIndex();
        NetMsg.Instance.SendSeekPet(index);
    }
    private void PreInit() {
        _Settlement.InitSeekIconPre();
    }
    /// <summary>
    /// Plays the same clip on the hero and every pet; missing models or models without PSRoleAnim
    /// are skipped by PlayAniamtion.
    /// </summary>
    private void PalyAn(string animation)
    {
        PlayAniamtion(m_Avatar, animation);
        for (int i = 0; i < _ListPet.Count; i++)
        {
            PlayAniamtion(_ListPet[i], animation);
        }
    }
    void PlayAniamtion(GameObject go, string animation) {
        if (null == go)
        {
            return;
        }
        PSRoleAnim PSRoleAnim = go.GetComponent<PSRoleAnim>();
        if (null == PSRoleAnim)
        {
            return;
        }
        PSRoleAnim.Play(animation);
    }
    /// <summary>
    /// Attaches an endless ShadowQuad effect to the model, scaled uniformly to the model's current
    /// Y scale.
    /// </summary>
    private void AddShadownQuad(GameObject go)
    {
        PSEffect shadowQuad = CsharpSingleton<PSEffectManager>.Instance.GetEffect("ShadowQuad");
        if (null != shadowQuad)
        {
            // LoadPetModel calls this before applying pet.Scale, so a pet's shadow takes the
            // prefab's own scale, not the configured one.
            float scale = go.transform.localScale.y;
            shadowQuad.transform.SetLocalScale(scale);
            shadowQuad.Play(go.transform, go.transform, Mathf.Infinity, 0, go.transform);
        }
    }
    /// <summary>
    /// Resolves index to pet attributes to pet config to prefab; a null at any step skips the pet,
    /// so _ListPet can hold fewer models than DicOnArray has entries.
    /// </summary>
    private void LoadPetModel(int PetIndex) {
        PetAttr mPetAttr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(PetIndex);
        if (mPetAttr == null)
        {
            return;
        }
        Pet pet = CsharpSingleton<DataLoad>.Instance.GetPet(mPetAttr.PetId);
        if (pet == null)
        {
            return;
        }
        GameObject result = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(pet.Model);
        if (null == result)
        {
            return;
        }
        AddShadownQuad(result);
        result.transform.localScale = Vector3.one * pet.Scale;
        if (null != _TransPetRoot)
        {
            result.transform.parent = _TransPetRoot;
        }
        result.transform.LookAt(-_TransCenterPoint.position);
        _ListPet.Add(result);
    }
    private void LoadAvatar()
    {
        // Releases any hero from an earlier Init before spawning a new one.
        if (null != m_Avatar)
        {
            Destroy(m_Avatar);
            m_Avatar.transform.parent = null;
            m_Avatar = null;
        }
        CHero hero = PlayerData.Instance.GetMasterEctype();
        if (hero == null)
        {
            return;
        }
        GameObject avatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(hero.Model);
        if (null == avatar)
        {
            return;
        }
        AddShadownQuad(avatar);
        avatar.SetActiveEx(true);
        if (null != _TransMasterRoot)
        {
            avatar.transform.parent = _TransMasterRoot;
        }
        avatar.transform.localScale = Vector3.one;
        avatar.transform.LookAt(-_TransCenterPoint.position);
        avatar.transform.localPosition = Vector3.zero;
        m_Avatar = avatar;
        // If the wing bone or the wing model is missing, the return ends the method, so the amulet
        // effect below isn't added either.
        EquipData equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(PlayerData.Instance.WingID);
        if (equipData != null)
        {
            Transform wingTran = m_Avatar.transform.GetBestAllChild("Bip01 Spine1");
            if (null == wingTran)
            {
                return;
            }
            GameObject wingGo = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(equipData.Model);
            if (null == wingGo)
            {
                return;
            }
            wingGo.transform.InitParentAndTransform(wingTran);
            wingGo.SetActiveEx(PlayerData.Instance.ShowWing);
        }
        // Heroes with any amulet info get the amulet effect on the same spine bone, rotated 90
        // degrees about Z.
        if (hero.m_lstAmuletInfo.Count != 0)
        {
            Transform TriggerEffecttran = avatar.transform.GetBestAllChild("Bip01 Spine1");
            if (null == TriggerEffecttran)
            {
                return;
            }
            GameObject TriggerEffect = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
            if (null == TriggerEffect)
            {
                return;
            }
            TriggerEffect.name = "AmuletEffect";
            TriggerEffect.transform.InitParentAndTransform(TriggerEffecttran);
            TriggerEffect.transform.localEulerAngles = new Vector3(0, 0, 90);
            TriggerEffect.SetActiveEx(true);
        }
    }
    /// <summary>
    /// Places pets on preset points for exactly one, two or three pets. Any other count leaves them
    /// where they were loaded, and slots or pets that are null are skipped.
    /// </summary>
    private void SortPet() {
        if (_ListPet != null)
        {
            if (_ListPet.Count == 1)
            {
                if (null != _ListPet[0] && null != _Trans1SeekPetPos)
                {
                    _ListPet[0].transform.position = _Trans1SeekPetPos.position;
                }
            }
            else if (_ListPet.Count == 2)
            {
                for (int i = 0; i < _ListPet.Count; i++)
                {
                    if (i < _list2SeekPetPos.Count && null != _list2SeekPetPos[i] && null != _ListPet[i])
                    {
                        _ListPet[i].transform.position = _list2SeekPetPos[i].position;
                    }
                }
            }
            else if (_ListPet.Count == 3)
            {
                for (int i = 0; i < _ListPet.Count; i++)
                {
                    if (i < _list3SeekPetPos.Count && null != _list3SeekPetPos[i] && null != _ListPet[i])
                    {
                        _ListPet[i].transform.position = _list3SeekPetPos[i].position;
                    }
                }
            }
  
        }    
    }
    /// <summary>
    /// Called from OnDisable; also hides the box sprite so a later Init starts from a closed state.
    /// </summary>
    private void DestroyModels()
    {
        //宠物
        for (int i = 0; i < _ListPet.Count; i++)
        {
            if (null != _ListPet[i])
            {
                Destroy(_ListPet[i]);
            }
        }
        _ListPet.Clear();
        //主角
        if (null != m_Avatar)
        {
            Destroy(m_Avatar);
        }
        //魔怪
        if (null != m_FindMoster)
        {
            Destroy(m_FindMoster);
        }
        if (null != _FindBoxSprite)
        {
            _FindBoxSprite.SetActiveEx(false);
        }
    }
    /// <summary>
    /// Public entry that opens the reveal gate: it switches everyone to Idle, shows the exclamation
    /// object and lets any waiting coroutine continue.
    /// </summary>
    public void OnWalkCom()
    {
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("gantanhao"));
        PalyAn("Idle");
        _ComShowgo.SetActiveEx(true);
        _IsRunFinish = true;
    }
    /// <summary>
    /// An unknown seek_index or an unlisted Type does nothing, so no settlement is shown; the
    /// trigger skill is set up before the branch.
    /// </summary>
    private void OnAckSeekPet(clientmsg.msgAckSeekPet msg)
    {
        PetSeekEvent mPetSeekEvent = CsharpSingleton<DataLoad>.Instance.GetSeekEvent((int)msg.seek_index);
        if (mPetSeekEvent == null)
        {
            return;
        }
        SetTrrigerSkill(msg);
        // Evaluates to 1 second, the pause between the exclamation and each reveal.
        float perTime = 2 / 2f;
        switch (mPetSeekEvent.Type)
        {
            case (int)enPetSeekType.Type_Box:
                StartCoroutine(FindBox(msg, perTime));
                break;
            case (int)enPetSeekType.Type_Monster:
                StartCoroutine(FindMoster(msg, perTime));
                break;
            case (int)enPetSeekType.Type_Food:
                StartCoroutine(FindFood(msg, perTime));
                break;
        }
    }

    /// <summary>
    /// Keeps the found monster facing the centre point each frame while it is visible.
    /// </summary>
    void Update()
    {
        if (null != _TransCenterPoint && null != m_FindMoster && m_FindMoster.activeInHierarchy)
        {
            m_FindMoster.transform.LookAt(_TransCenterPoint.position);
        }        
    }
    //找到宝箱
    IEnumerator FindBox(clientmsg.msgAckSeekPet msg, float time)
    {
        // Polls once per frame until OnWalkCom has run.
        while (!_IsRunFinish)
        {
            yield return null;
        }
        PetSeekEvent mPetSeekEvent = CsharpSingleton<DataLoad>.Instance.GetSeekEvent((int)msg.seek_index);
        if (mPetSeekEvent == null)
        {
            yield break;
        }
        // The closed box sprite is set while still hidden; it is shown one perTime later.
        _FindBoxSprite.SetSpriteEx(mPetSeekEvent.FindBoxResource);
        yield return new WaitForSeconds(time);
        _ComShowgo.SetActiveEx(false);
        _FindBoxSprite.SetActiveEx(true);
        yield return new WaitForSeconds(0.8f);
        // Swaps to the open sprite chosen from the current sprite name, then restarts the open
        // effect by switching it off and on.
        _FindBoxSprite.SetSpriteEx(GetFromCloseBox(_FindBoxSprite.spriteName));
        _FindBoxSpriteEffect.SetActiveEx(false);
        _FindBoxSpriteEffect.SetActiveEx(true);
        yield return new WaitForSeconds(0.2f);
        // Total after the walk is 1 + 0.8 + 0.2 + 1 = 3 seconds until the settlement opens.
        StartCoroutine(GetAwards(msg, 1f));
    }
    //找到魔怪
    IEnumerator FindMoster(clientmsg.msgAckSeekPet msg, float time)
    {
        while (!_IsRunFinish)
        {
            yield return null;
        }
        PetSeekEvent mPetSeekEvent = CsharpSingleton<DataLoad>.Instance.GetSeekEvent((int)msg.seek_index);
        if (mPetSeekEvent == null)
        {
            yield break;
        }
        // The monster is parented at local origin with unit scale before anything moves, and is
        // stored so Update, PlayFight and DestroyModels can reach it.
        GameObject mdoster = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(mPetSeekEvent.FindMonsterResource);
        if (null == mdoster)
        {
            yield break;
        }
        if (null != _FindMonsterParent)
        {
            mdoster.transform.parent = _FindMonsterParent;
        }
        mdoster.transform.localScale = new Vector3(1f, 1f, 1f);
        mdoster.transform.localPosition = Vector3.zero;
        mdoster.transform.LookAt(_TransCenterPoint.position);
        m_FindMoster = mdoster;
        // Rare monsters re-trigger the rare effect by switching it off and then on.
        if (mPetSeekEvent.IsRare)
        {// 珍稀特效
            _FindMonsterRareEffect.SetActiveEx(false);
            _FindMonsterRareEffect.SetActiveEx(true);
        }
        AddShadownQuad(mdoster);
        yield return new WaitForSeconds(time);
        _ComShowgo.SetActiveEx(false);
        // The hero and pets move +3 on X at speed 2, which takes 1.5 seconds. The monster moves −2
        // at speed 4, which is 0.5 seconds doubled to 1 second by the callback, then runs
        // PlayFight.
        float moveSpeed = 2;
        StartCoroutine(MoveModel(m_Avatar, m_Avatar.transform, 3, moveSpeed));
        //宠物移动
        for (int i = 0; i < _ListPet.Count; i++)
        {
            if (null != _ListPet[i])
            {
                StartCoroutine(MoveModel(_ListPet[i], _ListPet[i].transform, 3, moveSpeed));
            }
        }
        m_FindMoster.SetActiveEx(true);
        StartCoroutine(MoveModel(m_FindMoster, m_FindMoster.transform, -2, 2 * moveSpeed, PlayFight));
        // Settlement starts 2 + 1 seconds after the moves begin, independent of when the moves
        // finish.
        yield return new WaitForSeconds(2);
        StartCoroutine(GetAwards(msg, 1f));
    }
    //找到灵果
    IEnumerator FindFood(clientmsg.msgAckSeekPet msg, float time)
    {
        while (!_IsRunFinish)
        {
            yield return null;
        }
        PetSeekEvent mPetSeekEvent = CsharpSingleton<DataLoad>.Instance.GetSeekEvent((int)msg.seek_index);
        if (mPetSeekEvent == null)
        {
            yield break;
        }
        // The food icon is set up with the pet count, one item per pet.
        _FindItemFood.Init(mPetSeekEvent.FindFoodResource, _ListPet.Count, 0);
        yield return new WaitForSeconds(time);
        _ComShowgo.SetActiveEx(false);
        if (null == _FindItemFood)
        {
            yield break;
        }
        _FindItemFood.SetActiveEx(true);
        yield return new WaitForSeconds(0.2f);
        // Each living pet gets a clone of the icon flown to its screen-matched position; clones
        // start at the template's local position.
        for (int i = 0; i < _ListPet.Count; i++)
        {
            if (null != _ListPet[i])
            {
                GameObject newItem = Instantiate(_FindItemFood.gameObject) as GameObject;
                newItem.transform.parent = _FindItemFood.transform.parent;
                newItem.transform.localScale = Vector3.one;
                newItem.transform.localPosition = _FindItemFood.transform.localPosition;
                // Only the last entry's flight is awaited, so the others run in parallel; if that
                // entry is null, the loop doesn't wait at all.
                if (i == _ListPet.Count - 1)
                {
                    yield return StartCoroutine(MoveItem(newItem, newItem.transform, FixPos(_ListPet[i].transform.position), 5));
                }
                else
                {
                    StartCoroutine(MoveItem(newItem, newItem.transform, FixPos(_ListPet[i].transform.position), 5));
                }
            }
        }
        _FindItemFood.SetActiveEx(false);
        // Zero delay: the settlement opens as soon as the awaited flight ends.
        StartCoroutine(GetAwards(msg, 0f));

    }
    /// <summary>
    /// 找到开启状态
    /// </summary>
    private string GetFromCloseBox(string BoxName)
    {
        // Maps each known closed-box sprite name to its opened sprite; any name not listed yields
        // string.Empty.
        if (BoxName.Equals("6.6bk5"))
        {
            return "6.6bk5-2";
        }
        else if (BoxName.Equals("6.6bk6"))
        {
            return "6.6bk6-2";
        }
        else if (BoxName.Equals("6.6bk11"))
        {
            return "6.6bk1-1";
        }
        else if (BoxName.Equals("6.6bk22"))
        {
            return "6.6bk2-2";
        }
        else if (BoxName.Equals("6.6bk33"))
        {
            return "6.6bk3-2";
        }
        return string.Empty;
    }
    /// <summary>
    /// 修正位置
    /// 3d坐标->2d屏幕坐标->3D坐标
    /// </summary>
    Vector3 FixPos(Vector3 postion)
    {
        // Returns the world origin when either camera is missing.
        if (null == _ItemFoodCamera || null == _MosterCamera)
        {
            return Vector3.zero;
        }
        // Projects a point seen by the monster camera to screen space, then back into the food
        // camera's world so the flying item lands over the pet; Z is flattened to 0.
        Vector3 TargeVec = _MosterCamera.WorldToScreenPoint(postion);
        TargeVec = _ItemFoodCamera.ScreenToWorldPoint(TargeVec);
        TargeVec.z = 0;
        return TargeVec;
    }
    //开始战斗
    void PlayFight()
    {
        // Runs as MoveModel's callback when the monster arrives: it restarts the fight effect,
        // plays Death and stops every PSEffect under the monster.
        _FightEffectGo.SetActiveEx(false);
        _FightEffectGo.SetActiveEx(true);
        PlayAniamtion(m_FindMoster, "Death");
        PSEffect[] effects = m_FindMoster.GetComponentsInChildren<PSEffect>();
        if (null != effects)
        {
            foreach (var item in effects)
            {
                item.ForceStop();
            }
        }        
    }
    //设置 触发 技能
    void SetTrrigerSkill(clientmsg.msgAckSeekPet msg)
    {
        // Hidden first, so a reply with no trigger info or any failed lookup leaves no stale icon.
        _TriggeredSkillIcon.SetActiveEx(false);
        if (msg.triggerInfo == null)
        {
            return;
        }
        if (msg.triggerInfo.Count < 1)
        {
            return;
        }
        // Only the first trigger entry is shown.
        int PetIndex = (int)msg.triggerInfo[0].pet_index;
        PetAttr mPetAttr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(PetIndex);
        if (mPetAttr == null)
        {
            return;
        }
        Pet Pet = CsharpSingleton<DataLoad>.Instance.GetPet(mPetAttr.PetId);
        if (Pet == null)
        {
            return;
        }
        PetSkill mPetSkill = CsharpSingleton<DataLoad>.Instance.GetPetSkill(Pet.SkillId);
        if (mPetSkill == null)
        {
            return;
        }
        if (null != _TriggeredSkillIcon)
        {
            _TriggeredSkillIcon.Init(Pet.SkillId, mPetAttr.Level, mPetAttr.Index, (int)Pet.Rank);
        }
        _TriggeredSkillName.SetTextEx(mPetSkill.SkillName);
        _TriggeredSkillIcon.SetActiveEx(true);

    }
    //奖励
    IEnumerator GetAwards(clientmsg.msgAckSeekPet msg, float time)
    {
        // Waits the given delay, plays the victory sound, then activates and fills the settlement
        // panel from the seek reply.
        yield return new WaitForSeconds(time);
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhandoushengli"));
        _Settlement.SetActiveEx(true);
        _Settlement.Init(msg);
    }
    /// <summary>
    /// 主角 和宠物
    /// </summary>
    IEnumerator MoveModel(GameObject model, Transform from, float moveDis, float speed = 3f, FallBackHandler DelegateCallBack = null)
    {
        // Moves a model along world X by moveDis, keeping Y and Z. Duration is distance ÷ speed,
        // doubled when a callback is given; the model runs, is snapped to the target, then idles.
        if (null == model || null == from)
        {
            yield break;
        }
        Vector3 fromPos = from.transform.position;
        Vector3 ToPos = new Vector3(fromPos.x + moveDis, from.transform.position.y, from.transform.position.z);
        PSRoleAnim roleAnim = model.GetComponent<PSRoleAnim>();
        roleAnim.Play("Run");
        model.transform.LookAt(ToPos);
        float CurTime = 0;
        // Time comes from the straight distance; MoveTo steers along forward, so the final snap
        // corrects any drift.
        float time = GetMoveTime(from.position, ToPos, speed);
        if (null != DelegateCallBack)
        {
            time = time * 2;
        }
        while (CurTime < time)
        {
            CurTime += Time.deltaTime;
            MoveTo(model.transform, ToPos, speed);
            yield return null;
        }
        model.transform.position = ToPos;
        roleAnim.Play("Idle");
        if (null != DelegateCallBack)
        {
            DelegateCallBack();
        }
    }
    /// <summary>
    /// 浮空物品
    /// </summary>
    IEnumerator MoveItem(GameObject Item, Transform from, Vector3 to, float speed = 3f)
    {
        if (null == Item || null == from)
        {
            yield break;
        }
        // In FindFood, from is the item's own transform, so each frame covers speed × deltaTime of
        // the remaining gap. With speed 5 that is about 5% per frame at 100 fps, an easing
        // approach rather than a fixed-speed one.
        float CurTime = 0;
        float time = GetMoveTime(from.position, to, speed);
        while (CurTime < time)
        {
            CurTime += Time.deltaTime;
            Item.transform.position += -(from.position - to) * speed * Time.deltaTime;
            // Scale drops by 1 over the computed time, so an item starting at unit scale shrinks
            // to about zero as it is destroyed.
            Item.transform.localScale -= Time.deltaTime / time * Vector3.one;
            yield return null;
        }
        if (null != Item)
        {
            GameObject.Destroy(Item);
        }
    }
    private void MoveTo(Transform _mTrans, Vector3 desPos, float speed)
    {
        if (null == _mTrans)
        {
            return;
        }
        // Turns toward the target at a rate of 0.75 × speed per second, then steps along the new
        // forward by speed × deltaTime.
        Quaternion targetRotation = Quaternion.LookRotation(desPos - _mTrans.position);
        _mTrans.rotation = Quaternion.Lerp(_mTrans.rotation, targetRotation, 0.75f * speed * Time.deltaTime);
        _mTrans.position += _mTrans.forward * speed * Time.deltaTime;
    }
    float GetMoveTime(Vector3 initPos, Vector3 desPos, float moveSpeed)
    {
        // For example, a distance of 3 at speed 2 gives 1.5 seconds; a zero speed would divide by
        // zero.
        return Vector3.Distance(initPos, desPos) / moveSpeed;
    }
}
