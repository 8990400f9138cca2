/*
 * Client-side singleton that keeps all pet state. Owned pets live in _DicPets keyed by slot index,
 * guild-exploration pets in m_UPPets, and lineup membership in PlayerData.Instance.DicOnArray.
 * Server acks and notifications write into these collections and their timestamps. The query
 * methods read them to answer membership, counts, summed lineup stats, sorted index lists and
 * default selections for the UI. Seek counts are derived from stored times and config each time
 * they are read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NetMessage = clientmsg;
using Random = UnityEngine.Random;

public class PetData : CsharpSingleton<PetData>
{
    /// <summary>
    /// key 槽位坐标
    /// value 宠物
    /// </summary>
    private Dictionary<int, PetAttr> _DicPets = new Dictionary<int, PetAttr>();
    public Dictionary<int, PetAttr> DicPets
    {
        get { return _DicPets; }
        set { _DicPets = value; }
    }
    /// <summary>
    /// 公会探险宠物数据
    /// </summary>
    public Dictionary<int, PetGuildData> m_UPPets = new Dictionary<int, PetGuildData>();
    /// <summary>
    /// 上次灵魂哨兵时间
    /// </summary>
    public DateTime LastSeekTime;
    /// <summary>
    /// 宠物属性衰减计算时间
    /// </summary>
    public DateTime AttenuatonTime;
    /// <summary>
    /// 剩余灵魂哨兵次数
    /// </summary>
    public int _seekLeftTimes;
    public int SeekLeftTimes
    {
        get
        {
            // Recovery is computed from LastSeekTime on each read and never written back; the
            // stored count only changes on a seek ack.
            int ret = _seekLeftTimes;
            TimeSpan ts = DateTimeHelper.Now - PetData.Instance.LastSeekTime;
            double addValue = ts.TotalSeconds / DataLoad.Instance.enumValue("PetSeekRec");
            ret += Mathf.Clamp((int)addValue, 0, DataLoad.Instance.enumValue("PetSeekLimit"));
            // Example: a stored count of 1, 7200 s since the last seek, PetSeekRec 3600 and
            // PetSeekLimit 5 give 1 + 2 = 3. The result never exceeds PetSeekLimit.
            ret = Mathf.Clamp(ret, 0, DataLoad.Instance.enumValue("PetSeekLimit"));
            return ret;
        }
    }
    /// <summary>
    /// 宠物触摸事件回调
    /// </summary>
    public PetTouchHandler DelegatePetTouch;

    /// <summary>
    /// 上下阵协议返回
    /// </summary>
    /// <param name="msg"></param>
    public void OnMsgAckUpDownPet(NetMessage.msgAckUpDownPet msg)
    {
        if (null == msg) { return; }
        // Only the first entry of up_pet is applied; it is added at its index or replaces the
        // entry already there.
        if (msg.up_pet.Count != 0)
        {
            PetUpDate pet = new PetUpDate((int)msg.up_pet[0].pet_index);
            PlayerData.Instance.DicOnArray[pet.Index] = pet;
        }
        // A down_pet_index of 0 is treated as no pet taken down. Because the add runs first, a
        // message naming the same index for both actions leaves that index removed.
        if (PlayerData.Instance.DicOnArray.ContainsKey((int)msg.down_pet_index) && msg.down_pet_index != 0)
        {
            PlayerData.Instance.DicOnArray.Remove((int)msg.down_pet_index);
        }
    }
    /// <summary>
    /// 宠物抚摸协议返回
    /// </summary>
    /// <param name="msg"></param>
    public void OnMsgAckTouchPet(NetMessage.msgAckTouchPet msg)
    {
        if (null == msg) { return; }
        PetAttr pet = GetPetFromIndex((int)msg._pet_index);
        // Acks for unknown indexes are dropped without notifying DelegatePetTouch.
        if (null == pet) { return; }
        // Moving LastTouchTime restarts the pet's IsInTouchCD window. The callback runs after
        // this, so listeners see the new time.
        pet.LastTouchTime = DateTimeHelper.FromTimestamp(msg.last_touch_time);
        if (null != DelegatePetTouch)
        {
            DelegatePetTouch(msg);
        }
    }
    /// <summary>
    /// 灵魂哨兵协议返回
    /// </summary>
    /// <param name="msg"></param>
    public void OnMsgAckSeekPet(NetMessage.msgAckSeekPet msg)
    {
        if (null == msg) { return; }
        LastSeekTime = DateTimeHelper.FromTimestamp(msg.last_seek_time);
        // The server's remaining count becomes the base to which SeekLeftTimes adds time-based
        // recovery counted from the new LastSeekTime.
        _seekLeftTimes = (int)msg.seek_remain;
    }
    /// <summary>
    /// 获得宠物
    /// </summary>
    /// <param name="msg"></param>
    public void OnMsgNotifyUpdatePet(NetMessage.msgNotifyUpdatePet msg)
    {
        if (null == msg) { return; }
        if (null == msg.pet_data) { return; }
        PetAttr pet = new PetAttr((int)msg.pet_data.pet_index, (int)msg.pet_data.table_id,
                            (int)msg.pet_data.love, (int)msg.pet_data.hungry,
                            (int)msg.pet_data.level, (int)msg.pet_data.exp, DateTimeHelper.FromTimestamp(msg.pet_data.last_touch_time));
        // Stamping the current time makes the server's love and hunger count as undecayed on
        // arrival, replacing the shared decay time set by the constructor.
        pet.AttenuatonTime = DateTimeHelper.Now; ;
        _DicPets[pet.Index] = pet;
    }

    /// <summary>
    /// 取得宠物信息
    /// </summary>
    /// <param name="Index">宠物位置</param>
    /// <returns></returns>
    public PetAttr GetPetFromIndex(int Index)
    {
        // Returns null instead of throwing for an absent index; callers test the result for null.
        if (_DicPets.ContainsKey(Index))
        {
            return _DicPets[Index];
        }
        return null;
    }
    /// <summary>
    /// 取得阵法中宠物数据
    /// </summary>
    /// <param name="Index"></param>
    /// <returns></returns>
    public PetUpDate GetPetUpDateFromIndex(int Index)
    {
        if (PlayerData.Instance.DicOnArray.ContainsKey(Index))
        {
            return PlayerData.Instance.DicOnArray[Index];
        }
        return null;
    }
    /// <summary>
    /// 取得公会探险宠物信息
    /// </summary>
    /// <param name="Index"></param>
    /// <returns></returns>
    public PetGuildData GetGuildPetFromIndex(int Index)
    {
        if (m_UPPets.ContainsKey(Index))
        {
            return m_UPPets[Index];
        }
        return null;
    }
    /// <summary>
    /// 宠物是否处于公会探险cd中
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool IsGuildPetOnCD(int index)
    {
        PetGuildData data = PetData.Instance.GetGuildPetFromIndex(index);
        if (null == data) { return false; }
        // Remaining cooldown is ArrayTime plus HuntCd seconds minus now. Example: a pet sent at
        // 10:00 with HuntCd 3600, checked at 10:30, has 1800 s left and is on cooldown. A pet not
        // on exploration is never on cooldown.
        double curCd = (data.ArrayTime - DateTimeHelper.Now + new TimeSpan(0, 0, 0, DataLoad.Instance.enumValue("HuntCd"))).TotalSeconds;
        return curCd > 0;
    }
    /// <summary>
    /// 取得上阵宠物的随机index用于公会探险
    /// </summary>
    /// <returns></returns>
    public int GetRandomPetIndex()
    {
        // Lineup pets whose skill Type is 2, 4 or 5 become candidates, and a pet without skill
        // data is skipped. A lineup index with no pet, or a pet with no table row, ends the search
        // with 0.
        List<int> petTempIndexs = new List<int>();
        //优先选择辅助型宠物
        foreach (var item in PlayerData.Instance.DicOnArray)
        {
            PetAttr pet = PetData.Instance.GetPetFromIndex(item.Key);
            if (null == pet) { return 0; }
            if (null == pet.Petdata) { return 0; }
            PetSkill skill = DataLoad.Instance.GetPetSkill(pet.Petdata.SkillId);
            if (null == skill) { continue; }
            if (skill.Type == 2 || skill.Type == 4 || skill.Type == 5)
            {
                petTempIndexs.Add(item.Key);
            }
        }
        // With no candidates Range(0, 0) returns 0, and the empty-list branch below runs before
        // any indexing.
        int randomIndex = Random.Range(0, petTempIndexs.Count);
        if (randomIndex < 0 || randomIndex > petTempIndexs.Count) { return 0; }
        //为获取到辅助型宠物就从上阵宠物中随机一个
        if (petTempIndexs.Count == 0)
        {
            // This fallback takes the first lineup key in dictionary enumeration order, not a
            // random one. An empty lineup logs an error and returns 0.
            foreach (var item in PlayerData.Instance.DicOnArray)
            {
                return item.Key;
            }
            Debug.LogError("no Pet on Array!");
            return 0;
        }
        return petTempIndexs[randomIndex];
    }
    /// <summary>
    /// 取得上阵宠物天计数
    /// </summary>
    /// <returns></returns>
    public int GetOnArryPetNum()
    {
        if(null == PlayerData.Instance.DicOnArray) 
        {
            return 0;
        }
        // Counts lineup entries, including any index that has no pet data.
        return PlayerData.Instance.DicOnArray.Count;
    }

    /// <summary>
    /// 取得阵法属性（上阵宠物属性）
    /// </summary>
    /// <returns></returns>
    public Dictionary<AttrType, float> GetOnArrayPetsAttr()
    {
        // Sums each attribute type over the lineup pets. Example: two lineup pets with MaxHp 100
        // and 150 give MaxHp 250. Lineup indexes without pet data are skipped, and stats that are
        // zero for every pet are absent.
        Dictionary<AttrType, float> ret = new Dictionary<AttrType, float>();
        foreach (var item in PlayerData.Instance.DicOnArray)
        {
            if(null == CsharpSingleton<PetData>.Instance.GetPetFromIndex(item.Key)){continue;}
            Dictionary<AttrType, float> attrs = CsharpSingleton<PetData>.Instance.GetPetFromIndex(item.Key).GetPetAttrs();
            foreach (var attr in attrs)
            {
                float sum = 0;
                if (!ret.ContainsKey(attr.Key))
                {
                    ret[attr.Key] = attr.Value;
                }
                else
                {
                    sum = ret[attr.Key];
                    ret[attr.Key] = sum + attr.Value;
                }
            }
        }
        return ret;
    }


    /// <summary>
    /// 宠物是否上阵
    /// </summary>
    /// <param name="petIndex"></param>
    /// <returns></returns>
    public bool IsPetOnArray(int petIndex)
    {
        if (PlayerData.Instance.DicOnArray.ContainsKey(petIndex)) { return true; }
        return false;
    }

    /// <summary>
    /// 宠物是否在公会探险中
    /// </summary>
    /// <param name="petIndex"></param>
    /// <returns></returns>
    public bool IsPetOnHunt(int petIndex)
    {
        if (m_UPPets.ContainsKey(petIndex)) { return true; }
        return false;
    }


    /// <summary>
    /// 宠物是否存在
    /// </summary>
    /// <returns></returns>
    public bool IsExist(int petIndex)
    {
        if (_DicPets.ContainsKey(petIndex)) { return true; }
        return false;
    }
    /// <summary>
    /// 宠物总数
    /// </summary>
    public int PetCount
    {
        get { return _DicPets.Count; }
    }
    /// <summary>
    /// 未上阵宠物总数
    /// </summary>
    public int PetNotOnArrayCount
    {
        // Computed by subtraction rather than by checking each pet's membership.
        get { return _DicPets.Count - PlayerData.Instance.DicOnArray.Count; }
    }
    /// <summary>
    /// 未公会卡进在探险中的宠物总数
    /// </summary>
    public int PetNotOnHuntCount
    {
        // Same subtraction, taken against m_UPPets.
        get { return _DicPets.Count - m_UPPets.Count; }
    }
    /// <summary>
    /// 宠物列表（先上阵排序）
    /// </summary>
    /// <returns></returns>
    public List<int> GetArraySortedPets()
    {
        List<int> petIndexList = new List<int>();
        foreach (var pet in _DicPets)
        {
            petIndexList.Add(pet.Key);
        }
        // The comparator scores each pet and sorts higher scores first. A score starts at Index,
        // adds 1000000 when the pet is not on exploration and 10000 when it is in the lineup, and
        // gives 1000 to the higher rank and 100 to the higher level. Example: pet 3 in the lineup
        // scores 1010003 and sorts before pet 5, off the lineup with higher rank, at 1001005. A
        // missing pet compares equal to anything.
        petIndexList.Sort((x, y) =>
        {
            PetAttr xpet = PetData.Instance.GetPetFromIndex(x);
            PetAttr ypet = PetData.Instance.GetPetFromIndex(y);

            if (null == xpet) { return 0; }
            if (null == ypet) { return 0; }
            int xScore = xpet.Index;
            int yScore = ypet.Index;

            if (!PetData.Instance.IsPetOnHunt(x))
            {
                xScore += 1000000;
            }
            if (!PetData.Instance.IsPetOnHunt(y))
            {
                yScore += 1000000;
            }
            //上阵宠物优先展示
            if (PetData.Instance.IsPetOnArray(x))
            {
                xScore += 10000;
            }
            if (PetData.Instance.IsPetOnArray(y))
            {
                yScore += 10000;
            }
            if ((int)xpet.Petdata.Rank > (int)ypet.Petdata.Rank)
            {
                xScore += 1000;
            }
            else if ((int)ypet.Petdata.Rank > (int)xpet.Petdata.Rank)
            {
                yScore += 1000;
            }
            if (xpet.Level > ypet.Level)
            {
                xScore += 100;
            }
            else if (ypet.Level > xpet.Level)
            {
                yScore += 100;
            }

            // Index is the base of each score, so when all other weights tie the larger Index
            // comes first.
            return yScore - xScore;

        });
        return petIndexList;
    }
    /// <summary>
    /// 宠物列表（未上阵排序）
    /// </summary>
    /// <returns></returns>
    public List<int> GetHuntSortedPets()
    {
        List<int> petIndexList = new List<int>();
        foreach (var pet in _DicPets)
        {
            petIndexList.Add(pet.Key);
        }
        // Same scoring with the first two roles swapped: 1000000 is added when the pet is not in
        // the lineup and 10000 when it is on exploration. Rank and level are weighted as before.
        petIndexList.Sort((x, y) =>
                          {
                              PetAttr xpet = PetData.Instance.GetPetFromIndex(x);
                              PetAttr ypet = PetData.Instance.GetPetFromIndex(y);

                              if (null == xpet) { return 0; }
                              if (null == ypet) { return 0; }

                              int xScore = xpet.Index;
                              int yScore = ypet.Index;
                              if (!PetData.Instance.IsPetOnArray(x))
                              {
                                  xScore += 1000000;
                              }
                              if (!PetData.Instance.IsPetOnArray(y))
                              {
                                  yScore += 1000000;
                              }
                              if (PetData.Instance.IsPetOnHunt(x))
                              {
                                  xScore += 10000;
                              }
                              if (PetData.Instance.IsPetOnHunt(y))
                              {
                                  yScore += 10000;
                              }
                              if ((int)xpet.Petdata.Rank > (int)ypet.Petdata.Rank)
                              {
                                  xScore += 1000;
                              }
                              else if ((int)ypet.Petdata.Rank > (int)xpet.Petdata.Rank)
                              {
                                  yScore += 1000;
                              }
                              if (xpet.Level > ypet.Level)
                              {
                                  xScore += 100;
                              }
                              else if (ypet.Level > xpet.Level)
                              {
                                  yScore += 100;
                              }

                              return yScore - xScore;

                          });
        return petIndexList;
    }
    /// <summary>
    /// 没有上阵的默认宠物
    /// </summary>
    /// <returns></returns>
    public int GetUnArrayDefaultPet()
    {
        List<int> petIndexList = GetArraySortedPets();
        // Removing lineup pets leaves the first non-lineup pet in the array ordering, where
        // off-exploration pets lead. Returns 0 when every pet is in the lineup.
        petIndexList.RemoveAll(delegate (int pet) { return IsPetOnArray(pet); });

        if (!ListHelper.IsNullOrEmpty(petIndexList))
        {
            return petIndexList[0];
        }
        return 0;
    }
    /// <summary>
    /// 已上阵的默认宠物
    /// </summary>
    /// <returns></returns>
    public int GetArrayDefaultPet()
    {
        if (DictionaryHelper.IsNullOrEmpty(PlayerData.Instance.DicOnArray))
        {
            return 0;
        }

        foreach (var pet in PlayerData.Instance.DicOnArray)
        {
            // Returns the first key in the dictionary's enumeration order.
            return pet.Key;
        }
        return 0;
    }

    /// <summary>
    /// 没有在公会探险中的默认宠物
    /// </summary>
    /// <returns></returns>
    public int GetUnHuntDefaultPet()
    {
        List<int> petIndexList = GetHuntSortedPets();
        // Exploration pets are removed, leaving the first pet in the hunt ordering, where
        // non-lineup pets lead. Returns 0 when none remain.
        petIndexList.RemoveAll(delegate (int pet) { return IsPetOnHunt(pet); });

        if (!ListHelper.IsNullOrEmpty(petIndexList))
        {
            return petIndexList[0];
        }
        return 0;
    }
    /// <summary>
    /// Signature of DelegatePetTouch, which receives the raw touch ack after LastTouchTime has been
    /// updated.
    /// </summary>
    public delegate void PetTouchHandler(NetMessage.msgAckTouchPet msg);
}
