/*
 * Walks a character between NavMesh points. Init takes the children of a points transform, adds a
 * NavMeshAgent and sends it to a first point: cycling in order when IsAround is set, otherwise
 * picking a random point other than the last. Update stops the walk once an unblocked NavMesh ray
 * to the destination is shorter than 0.1, plays idle or adds a ShowSelfControl, and schedules Move
 * 10 seconds later for the next point. PlayShadowEffect uses an existing shadow child, or else
 * creates a Bottom Point that Update keeps under the footsteps bone, 0.1 above the root.
 */
using System;
using UnityEngine;

public class MainCityWalkControl : MonoBehaviour
{
    [SerializeField]
    private Transform _WalkPoints;

    /// <summary>
    /// Chooses in-order cycling over random choice for every pick.
    /// </summary>
    public bool IsAround;

    private Transform[] _EndPos;
    private NavMeshAgent _Walker;
    private Transform _mTrans;
    private Transform _nextPos;
    private PSRoleAnim _roleAnim;

    private Transform _bottomPoint;
    private Transform _bip01FootstepsPoint;

    private Transform _transShadowEffect;
    private String _shadowEffectName;
    
    private bool IsMove;
    private bool IsShow;
    /// <summary>
    /// Starting at -1 lets the first random pick be any point.
    /// </summary>
    private int CurIndex = -1;
    /// <summary>
    /// Incremented before each use, so in-order cycling starts at index 1. With 3 points the order
    /// is 1, 2, 0, 1 and so on.
    /// </summary>
    private int _RoundIndex;

    private void Awake()
    {
        _mTrans = transform;
        _roleAnim = GetComponent<PSRoleAnim>();
    }

    private void Start()
    {
        SelfStart();
    }

    protected virtual void SelfStart()
    {
        PlayShadowEffect();
        StartWalk();
    }

    protected void StartWalk()
    {
        SetWalker(true);
        if (null != _WalkPoints)
        {
            Init(_WalkPoints, false);
        }
    }

    protected void StopWalk()
    {
        SetWalker(false);
        // Drops a pending delayed Move so a stopped walker does not set off again.
        CancelInvoke("Move");
    }

    private void SetWalker(bool value)
    {
        _WalkPoints.SetActiveEx(value);
        this.SetActiveEx(value);
    }
    
    public void Init(Transform trans, bool isShow = true)
    {
        IsShow = isShow;
        _EndPos = trans.GetAllChildren();
        // With no points, the agent is not created and the walker never moves.
        if (_EndPos.Length < 1)
        {
            return;
        }
        initNavMeshAgent();

        if (IsAround)
        {
            MoveNextPos(_EndPos[GetNextAroundIndex()]);
        }
        else
        {
            MoveNextPos(_EndPos[RandomPosIndex()]);
        }
    }

    private void initNavMeshAgent()
    {
        _Walker = this.gameObject.GetOrAddComponent<NavMeshAgent>();
        // A tiny radius keeps agent avoidance from pushing walkers apart.
        _Walker.radius = 0.01f;
    }

    protected virtual void Update()
    {
        UpdateBottomPoint();

        if (!IsMove)
        {
            return;
        }
        NavMeshHit hit;
        // An unblocked ray reaches the destination, so its distance is the gap left; under 0.1
        // counts as arrival. Since StayCurPos clears IsMove, Move is scheduled only once per
        // arrival.
        if (!_Walker.Raycast(_nextPos.position, out hit))
        {
            if (hit.distance < 0.1f)
            {
                StayCurPos();
                Invoke("Move", 10f);
            }
        }
    }

    private int RandomPosIndex()
    {
        // With one point the loop below could never find a different index, so 0 is returned
        // directly.
        if (_EndPos.Length == 1)
        {
            return 0;
        }
        int index;
        do
        {
            // The integer Range already excludes Length; the loop retries until the pick differs
            // from the previous one.
            index = Mathf.Clamp(UnityEngine.Random.Range(0, _EndPos.Length), 0, _EndPos.Length - 1);
        }
        while (index == CurIndex);

        CurIndex = index;
        return index;
    }

    private int GetNextAroundIndex()
    {
        _RoundIndex++;
        // Wraps to 0 past the last index; with a single point every call returns 0.
        if (_RoundIndex > _EndPos.Length-1)
        {
            _RoundIndex = 0;
        }
        return Mathf.Clamp(_RoundIndex, 0, _EndPos.Length - 1);
    }

    private void Move()
    {
        if (IsAround)
        {
            MoveNextPos(_EndPos[GetNextAroundIndex()]);
        }
        else
        {
            MoveNextPos(_EndPos[RandomPosIndex()]);
        }
    }

    private void MoveNextPos(Transform nextPos)
    {
        RemoveShow();
        _Walker.Resume();
        // The destination is set after Resume, and IsMove is raised so Update starts checking
        // arrival.
        _Walker.destination = nextPos.position;
        IsMove = true;
        _nextPos = nextPos;
        SetModelDerection();
    }

    private void StayCurPos()
    {
        _Walker.Stop();
        IsMove = false;
        AddShow();
    }

    private void AddShow()
    {
        if (IsShow)
        {
            // On arrival, show mode adds ShowSelfControl; otherwise the idle clip plays.
            // RemoveShow undoes this when the next leg starts.
            _Walker.GetOrAddComponent<ShowSelfControl>();
        }
        else
        {
            _roleAnim.Play("Idle");
        }
    }

    private void RemoveShow()
    {
        if (IsShow)
        {
            Destroy(_Walker.GetComponent<ShowSelfControl>());
        }
        _roleAnim.Play("Run");
    }

    private void SetModelDerection()
    {
        Vector3 curModelPos = _Walker.transform.position;
        // Mirrors the model on x: positive scale when the next point has a smaller x, negative
        // otherwise.
        if (curModelPos.x - _nextPos.position.x > 0)
        {
            _Walker.transform.localScale = new Vector3(Mathf.Abs(_Walker.transform.localScale.x), _Walker.transform.localScale.y, _Walker.transform.localScale.y);
        }
        else
        {
            _Walker.transform.localScale = new Vector3(-Mathf.Abs(_Walker.transform.localScale.x), _Walker.transform.localScale.y, _Walker.transform.localScale.y);
        }
    }

    private void InitBottomPoint()
    {
        Transform bePoint = _mTrans.FindChild("BeHit Point");
        if (null == bePoint)
        {
            return;
        }

        // The footsteps bone is looked up only when a BeHit Point exists; without it
        // UpdateBottomPoint does nothing.
        _bip01FootstepsPoint = _mTrans.GetAllChild("Bip01 Footsteps");

        _bottomPoint = new GameObject("Bottom Point").transform;
        _bottomPoint.InitParentAndTransform(bePoint.parent);
        // Starts 0.1 above its parent's position; Update then follows the footsteps bone.
        _bottomPoint.AddWorldPosY(0.1f);
    }

    private void UpdateBottomPoint()
    {
        // With a shadow child present, no Bottom Point was made, so there is nothing to move.
        if (null != _transShadowEffect)
        {
            return;
        }

        if (null == _bip01FootstepsPoint)
        {
            return;
        }

        _bottomPoint.position = _bip01FootstepsPoint.position;
        // Keeps the footsteps x and z but holds the height 0.1 above the character root, so the
        // shadow stays flat on the ground during jumps or bobbing.
        _bottomPoint.SetWorldPosY(_mTrans.GetWorldPosY() + 0.1f);
    }

    protected void PlayShadowEffect()
    {
        PSMapInfo mapInfo = CsharpSingleton<PSArenaCommon>.Instance.mapInfo;
        // The map's shadow type picks the effect name; without map info the projector is used.
        if (null != mapInfo && mapInfo.shadowType == ShadowBase.ShadowType.Quad)
        {
            _shadowEffectName = "ShadowQuad";
        }
        else
        {
            _shadowEffectName = "ShadowProjector";
        }

        _transShadowEffect = _mTrans.FindChild(_shadowEffectName);
        if (null == _transShadowEffect)
        {
            InitBottomPoint();

            PSEffect shadowEffect = CsharpSingleton<PSEffectManager>.Instance.GetEffect(_shadowEffectName, true);
            // Plays with an infinite duration, so the shadow lasts as long as the effect system
            // keeps it, attached to the Bottom Point.
            shadowEffect.Play(_mTrans, _bottomPoint, float.PositiveInfinity, 0, _bottomPoint);
        }
    }
}
