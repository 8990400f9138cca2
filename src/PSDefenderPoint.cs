/*
 * Marks a defender slot by group and position and, while the game is not playing, previews a
 * monster model under it in the editor. OnDrawGizmos reloads the prefab when the monster type
 * changes, reuses or instantiates a child named after the prefab, applies the scale, and renames
 * the object to match its group and position. Awake sets a flag that stops the preview and
 * destroys the preview object and the children returned by GetAllChildren. PSDefenderInfo reads
 * groupId and posId to key these slots.
 */
using UnityEngine;

public class PSDefenderPoint : MonoBehaviour
{
    #region 常量
    private const string MODEL_PREFAB_PATH = "Prefab/Model/";
    #endregion

    #region 属性
    [SerializeField, Range(1, 4)]
    private int _groupId;
    public int groupId { get { return _groupId; } }

    [SerializeField , Range(0, 10)]
    private int _posId;
    public int posId { get { return _posId; } }
    #endregion

    #region 继承Editor下的变量
    [SerializeField]
    private MonsterType _monsterType;
    /// <summary>
    /// These hold the last values seen by OnDrawGizmos. Comparing against them is how a change made
    /// in the Inspector is detected between gizmo draws.
    /// </summary>
    private MonsterType _lastMonsterType;
    private float _lastMonsterScale;
    #endregion
    
    #region 变量

    [SerializeField, HideInInspector]
    private GameObject __prefabMonster;
    private bool _isPlaying;

    [SerializeField, HideInInspector]
    private GameObject _drawObjMonster;
    [SerializeField]
    private float _monsterScale = 1f;

    protected GameObject _prefabMonster
    {
        get
        {
            // The prefab is loaded lazily and cached. Setting it to null forces the next read to
            // load the prefab for the current monster type.
            if (null == __prefabMonster)
            {
                string prefabName = GetPrefabName(_monsterType);
                __prefabMonster = Resources.LoadAssetAtPath<GameObject>("Assets/Resources/" + MODEL_PREFAB_PATH + prefabName + ".prefab");
            }
            return __prefabMonster;
        }
        set
        {
            __prefabMonster = value;
        }
    }
    #endregion

    public enum MonsterType
    {
        None = 0,
        PJxunmenglong = 1,
        PJxiuma = 2,
    }

    #region mono
    private void OnDrawGizmos()
    {
        if (_isPlaying)
        {
            return;
        }

        // On a type change, both the cached prefab and the old preview object are discarded so the
        // block below builds the new model.
        if (_monsterType != _lastMonsterType)
        {
            _lastMonsterType = _monsterType;
            _prefabMonster = null;
            if (null != _drawObjMonster)
            {
                _drawObjMonster.SetActive(false);
                DestroyImmediate(_drawObjMonster);
                _drawObjMonster = null;
            }
        }

        if (_monsterScale != _lastMonsterScale)
        {
            _lastMonsterScale = _monsterScale;
            // Only the reference is dropped here. The block below finds the same child by prefab
            // name and reapplies the scale to it.
            if (null != _drawObjMonster)
            {
                _drawObjMonster = null;
            }
        }

        if (null == _drawObjMonster && null != _prefabMonster)
        {
            // Reusing a child that has the prefab's name avoids a second preview after the
            // reference is lost, for example after a scale change.
            var monster = transform.FindChild(_prefabMonster.name);
            if(null != monster)
            {
                _drawObjMonster = monster.gameObject;
            }

            if (null == _drawObjMonster)
            {
                _drawObjMonster = Instantiate(_prefabMonster) as GameObject;
                // If instantiation yields nothing, the method stops here for this draw, and the
                // object is not renamed.
                if (null == _drawObjMonster)
                {
                    return;
                }
                _drawObjMonster.name = _prefabMonster.name;
                _drawObjMonster.transform.parent = transform;
                // The preview is parented to the slot before InitLocalTransform, so the local
                // reset is relative to the slot.
                _drawObjMonster.InitLocalTransform();
            }
            _drawObjMonster.SetLocalScale(_monsterScale);
            _drawObjMonster.MulLocalScaleX(-1);
        }
        // Renaming keeps the hierarchy readable; for example, group 2 position 5 becomes Group2
        // Pos5.
        string transName = GetTransName(_groupId, _posId);
        if (transform.name != transName)
        {
            transform.name = transName;
        }
    }

    void Awake()
    {
        // This is set before the cleanup so that any later gizmo draw in play mode returns early
        // instead of rebuilding the preview.
        _isPlaying = true;
        if (null != _drawObjMonster)
        {
            _drawObjMonster.SetActive(false);
            DestroyImmediate(_drawObjMonster);
            _drawObjMonster = null;
        }

        Transform[] all = transform.GetAllChildren();
        for(int i = 0; i < all.Length; i++)
        {
            all[i].gameObject.SetActive(false);
            DestroyImmediate(all[i].gameObject);
            all[i] = null;
        }
    }
    #endregion

    private string GetPrefabName(MonsterType monsterType)
    {
        string prefabName = null;
        switch (monsterType)
        {
            case MonsterType.PJxunmenglong: 
                prefabName = "PJxunmenglong";
                break;
            case MonsterType.PJxiuma: 
                prefabName = "PJxiuma";
                break;
            default:
                // None and any unlisted value fall back to the PJxunmenglong model.
                prefabName = "PJxunmenglong";
                break;
        }
        return prefabName;
    }

    private string GetTransName(int groupId,int posId)
    {
        return "Group" + groupId.ToString() + " Pos" + posId.ToString();
    }
}
