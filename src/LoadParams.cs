using System;
using UnityEngine;

/// <summary>
/// One battler to load into a scene. Sorts as PSBattleRole does: by the job's Position, and on a
/// tie the one put into the formation earlier goes first.
/// </summary>
public class LoadParams : IComparable
{
    public int index;
    public int jobId;
    public bool isMaster;
    public RoleType roleType;
    public GameObject objRole;
    public ulong upTime;

    public LoadParams()
    {
    }

    public LoadParams(int jobId, int index, RoleType roleType, GameObject objRole)
    {
        this.jobId = jobId;
        this.index = index;
        this.roleType = roleType;
        this.objRole = objRole;
    }

    public int CompareTo(object other)
    {
        LoadParams o = other as LoadParams;
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
        Job job2 = CsharpSingleton<DataLoad>.Instance.GetJob(o.jobId);
        int pos = job != null ? job.Position : 0;
        int pos2 = job2 != null ? job2.Position : 0;
        if (pos == pos2)
        {
            if (upTime < o.upTime)
                pos--;
            else if (upTime > o.upTime)
                pos2--;
        }
        return pos - pos2;
    }
}
