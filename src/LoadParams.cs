using System;
using UnityEngine;

/// <summary>
/// 战斗角色加载参数
/// </summary>
public class LoadParams : IComparable
{
    public int index;
    public int jobId;
    public bool isMaster;
    public ulong upTime;
    public RoleType roleType;
    public GameObject objRole;

    // 与PSBattleRole相同：按职业站位排序，站位相同时出击早的靠前
    public int CompareTo(object other)
    {
        LoadParams otherParams = other as LoadParams;

        Job job = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
        int positionSeq = (job != null ? job.Position : 0);

        Job job2 = CsharpSingleton<DataLoad>.Instance.GetJob(otherParams.jobId);
        int positionSeq2 = (job2 != null ? job2.Position : 0);

        if (positionSeq == positionSeq2)
        {
            if (upTime < otherParams.upTime)
            {
                positionSeq--;
            }
            else if (upTime > otherParams.upTime)
            {
                positionSeq2--;
            }
        }

        return positionSeq - positionSeq2;
    }
}
