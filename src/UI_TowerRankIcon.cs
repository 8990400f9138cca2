/*
 * One ranking row: Init writes the name and floor, then loads the model for the entry's job as an
 * avatar under _AvtarRoot.
 */
using System;
using UnityEngine;


public class UI_TowerRankIcon : MonoBehaviour
{
    [SerializeField]
    private UILabel _LabelName;
    [SerializeField]
    private UILabel _LabelMaxFloors;
    [SerializeField]
    private Transform _AvtarRoot;
    private GameObject _avtar;

    public void Init(clientmsg.TowerRank data)
    {
        _LabelName.SetTextEx(data.char_name);
        _LabelMaxFloors.SetTextEx(data.tower_layer.ToString());
        _LabelMaxFloors.SetTextEx(data.tower_layer.ToString());
        LoadAvtar((int)data.master_job);
    }

    private void LoadAvtar(int jobId)
    {
        // Destroys the old avatar first, so repeated Init calls do not pile up models under the
        // root.
        DestoryAvtar();
        if (null == _AvtarRoot) { return; }
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
        if (job == null) { return; }
        GameObject obj = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(job.Model);
        if (null == obj) { return; }
        obj.transform.parent = _AvtarRoot;
        obj.transform.localPosition = Vector3.zero;
        // The negative x scale mirrors the model horizontally.
        obj.transform.localScale = new Vector3(-1, 1, 1);
        obj.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        _avtar = obj;
    }
    public void DestoryAvtar()
    {
        if (null != _avtar)
        {
            // Detached before the deferred Destroy so it leaves _AvtarRoot at once.
            _avtar.transform.parent = null;
            UnityEngine.Object.Destroy(_avtar);
        }
    }

}
