/*
 * Groups the open professions by job type and orders those types for a paged selector. DicJobType
 * is rebuilt from DataLoad's open professions on every read and maps each job type to the proIndex
 * values of its jobs. GetJobSeriesFromType and GetBaseJobFromType read that map to find a type's
 * base job. GetProfessions sorts the types using that base job and the player's masters from
 * PlayerData, and GetPageTypeFromProfessions steps through the sorted list with wraparound.
 * ProfessionGridIcon binds UI_ProfessionTalentIcon cells to int values in a loop grid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ProfessionDate : CsharpSingleton<ProfessionDate>
{
    public ProfessionDate()
    {
    }
    /// <summary>
    /// Built fresh on each get, so it always reflects the current open professions and keeps no
    /// cache. The values of GetOpenProfessions are job ids passed to GetJob, and each job's
    /// ProIndex is appended under its Type in enumeration order.
    /// </summary>
    public Dictionary<int, List<int>> DicJobType
    {
        get { 
            Dictionary<int, List<int>> dic = new Dictionary<int,List<int>>();
            foreach(var kv in CsharpSingleton<DataLoad>.Instance.GetOpenProfessions())
            {
                Job job = CsharpSingleton<DataLoad>.Instance.GetJob(kv.Value);
                if (!dic.ContainsKey(job.Type))
                {
                    dic.Add(job.Type, new List<int> { job.ProIndex});
                }
                else
                {
                    dic[job.Type].Add(job.ProIndex);
                }
            }
            return dic;
        }
    }

    /// <summary>
    /// Returns every job type sorted by a descending score, or null when the player has no master.
    /// </summary>
    public List<int> GetProfessions()
    {
        CHero mast = PlayerData.Instance.GetMasterEctype();
        if(mast == null)
        {
            return null;
        }
        int masterType = mast.Type;

        List<int> types = new List<int>();
        foreach (var kv in CsharpSingleton<ProfessionDate>.Instance.DicJobType)
        {
            types.Add(kv.Key);
        }
        // Each side scores 100,000,000 if it is the master's type, 1,000,000 if its base job's
        // master is unlocked, and 1,000 if its master level is strictly higher; returning B minus
        // A puts higher scores first. Example: a is the master type at level 5 and unlocked, b is
        // unlocked at level 9: a scores 101,000,000, b scores 1,001,000, so a comes first. The
        // maximum, 101,001,000, fits in an int.
        types.Sort(delegate(int a, int b)
        {
            Job baseJobA = CsharpSingleton<ProfessionDate>.Instance.GetBaseJobFromType(a);
            // A type with no base job sorts before the types that have one; two such types compare
            // equal.
            if(baseJobA == null)
             {
                 return CsharpSingleton<ProfessionDate>.Instance.GetBaseJobFromType(b) == null ? 0 : -1;
             }
            Job baseJobB = CsharpSingleton<ProfessionDate>.Instance.GetBaseJobFromType(b);
            if(baseJobB == null)
            {
                return 1;
            }
            int LevelA = 0;
            int LevelB = 0;
            CHero herA = PlayerData.Instance.GetMasterFromProindex(baseJobA.ProIndex);
            CHero herB = PlayerData.Instance.GetMasterFromProindex(baseJobB.ProIndex);

            LevelA = herA == null ? 0: (int)herA.Level;
            LevelB = herB == null ? 0 : (int)herB.Level;

            // IsUnLockB is read for a's base job and adds to a's score; IsUnLockA likewise belongs
            // to b.
            bool IsUnLockB = PlayerData.Instance.IsMasterUnLock(baseJobA.ProIndex);
            bool IsUnLockA = PlayerData.Instance.IsMasterUnLock(baseJobB.ProIndex);

            int tempLevelA = 0;
            int tempLevelB = 0;

            if (a == masterType)
            {
                tempLevelA += 100 * 1000000;
            }
            if (b == masterType)
            {
                tempLevelB += 100 * 1000000;
            }
            if (IsUnLockB)
            {
                tempLevelA += 1 * 1000000;
            }
            if (IsUnLockA)
            {
                tempLevelB += 1 * 1000000;
            }
            if (LevelA > LevelB)
            {
                tempLevelA += 1 * 1000;
            }
            if (LevelB > LevelA)
            {
                tempLevelB += 1 * 1000;
            }

            return tempLevelB - tempLevelA;
        });
        return types ;
    }

    /// <summary>
    /// Returns the type Add steps away from type in GetProfessions order, or -1 if that list is
    /// null or empty. Example: list [3,1,2], type 2, Add 1 gives index 3, which becomes 0 and
    /// returns 3. An absent type has index -1, so Add 1 yields the first entry and Add -1 the last.
    /// Any index past the end becomes 0 and any index below 0 becomes the last, rather than
    /// wrapping by the overshoot.
    /// </summary>
    public int GetPageTypeFromProfessions(int type, int Add)
    {
        List<int> types = GetProfessions();
        if(ListHelper.IsNullOrEmpty<int>(types))
        {
            return -1;
        }
        int t = types.IndexOf(type);
        t = t + Add;
        if(t < 0)
        {
            t = types.Count -1;
        }
        if(t > types.Count -1)
        {
            t = 0;
        }
       return types[t];
    }

    /// <summary>
    /// Returns an ascending copy of the type's proIndex list, or null for an unknown type.
    /// </summary>
    public List<int> GetJobSeriesFromType(int type)
    {
        if (DicJobType.ContainsKey(type))
        {
            List<int> temp = new List<int>(DicJobType[type]);
            temp.Sort();
            return temp;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Returns the job id stored for proIndex among the open professions, or 0 if it is not open.
    /// </summary>
    public int GetJobIdFromDataProindex(int proIndex)
    {
        if(CsharpSingleton<DataLoad>.Instance.GetOpenProfessions().ContainsKey(proIndex))
        {
            return CsharpSingleton<DataLoad>.Instance.GetOpenProfessions()[proIndex];
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Walks the type's proIndex values in ascending order and returns the first job flagged
    /// IsBaseJob. Entries whose job id resolves to no job are skipped; returns null if none
    /// qualifies.
    /// </summary>
    public Job GetBaseJobFromType(int type)
    {
        List<int> temp = GetJobSeriesFromType(type);
        if(null == temp)
        {
            return null;
        }
        for(int i=0;i< temp.Count;++i)
        {
            int id = CsharpSingleton<DataLoad>.Instance.GetJobIdFromProIndex(temp[i]);
            Job tempJ = CsharpSingleton<DataLoad>.Instance.GetJob(id);
            if(null == tempJ)
            {
                continue;
            }
            else
            {
                if(tempJ.IsBaseJob)
                {
                    return tempJ;
                }
            }
        }
        return null;
    }
    
    /// <summary>
    /// 获取开启的专精数
    /// </summary>
    public int GetUnLockJobCount(int type)
    {
        List<CHero> herosTemp = PlayerData.Instance.GetMasterFromType(type);
        return herosTemp.Count;
    }
}

public class ProfessionGridIcon : UI_LoopGrid<UI_ProfessionTalentIcon, int>
{
}
