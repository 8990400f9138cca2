/*
 * Indexes the PSDefenderPoint components under this object by group and position in Awake. Callers
 * can then look up the transform of a slot, and get a new empty object back when the slot is
 * missing or its transform has been destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class PSDefenderInfo : MonoBehaviour
{
    private PSDefenderPoint[] _defenderPoints;
    private Dictionary<int, Transform> _dicDefenderPoint = new Dictionary<int, Transform>();

    public Transform GetPoint(int groupId, int posId)
    {
        int key = GetIndex(groupId, posId);
        if (_dicDefenderPoint.ContainsKey(key) && null != _dicDefenderPoint[key])
        {
            return _dicDefenderPoint[key];
        }

        return GenerateNewTransform();
    }

    #region mono
    void Awake()
    {
        _defenderPoints = GetComponentsInChildren<PSDefenderPoint>(true);

        foreach (PSDefenderPoint point in _defenderPoints)
        {
            int id = GetIndex(point.groupId, point.posId);
            // Add throws if two points produce the same key, for example two children both set to
            // group 1 position 3.
            _dicDefenderPoint.Add(id, point.transform);
        }
    }
    #endregion

    private int GetIndex(int groupId, int posId)
    {
        // Group 2, position 5 gives key 205. Because posId is limited to 0–10 in the Inspector,
        // keys from different groups do not collide.
        return groupId * 100 + posId;
    }

    private Transform GenerateNewTransform()
    {
        // Each call creates a fresh scene object named Error, so every lookup miss adds one more
        // object.
        GameObject obj = new GameObject("Error");
        return obj.transform;
    }
}
