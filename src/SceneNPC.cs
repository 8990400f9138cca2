/*
 * Plays a scene NPC's animations on a timeline. Each once-entry starts at a running total of
 * random delays plus the lengths of earlier clips. After all of them, a chain of coroutines cycles
 * through the loop entries without end, each after its own random delay. PlayAnimInfo holds the
 * inspector delay range and an animation type that AnimationName turns into a clip name.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayAnimInfo
{
    [SerializeField]
    private Vector2 _delayRange;
    [SerializeField]
    private AnimationType _animType;

    public PlayAnimInfo()
    { }

    public Vector2 delayRange
    {
        get { return _delayRange; }
    }

    public string animName
    {
        get { return AnimationName.GetAnimationName(_animType); }
    }
}

/// <summary>
/// 场景NPC控制脚本
/// </summary>
public class SceneNPC : MonoBehaviour
{
    [SerializeField]
    private PlayAnimInfo[] _onceAnimInfos;
    [SerializeField]
    private PlayAnimInfo[] _loopAnimInfos;

    private PSRoleAnim _roleAnim;

    private float _initDelay;
    private int _loopNum;

    private void Awake()
    {
        _roleAnim = GetComponentInChildren<PSRoleAnim>();
    }

    private void Start()
    {
        _initDelay = 0f;
        int length = _onceAnimInfos.Length;

        for (int i = 0; i < length; i++)
        {
            string animName = _onceAnimInfos[i].animName;

            // Example: two once-entries with delays of 1 s and clip lengths of 2 s. The first
            // plays at 1, the second at 1 + 2 + 1 = 4, and the loop is handed 6.
            _initDelay += GetRandomDelay(_onceAnimInfos[i].delayRange);
            StartCoroutine(IPlayAnimOnce(animName, _initDelay));

            _initDelay += _roleAnim.GetAnimLength(animName);
        }

        _loopNum = _loopAnimInfos.Length;

        if (_loopNum > 0)
        {
            // Started only when loop entries exist, since IPlayAnimLoop indexes _loopAnimInfos[0].
            StartCoroutine(IPlayAnimLoop(0, _initDelay));
        }
    }

    private IEnumerator IPlayAnimOnce(string animName, float delay)
    {
        yield return new WaitForSeconds(delay);

        _roleAnim.Play(animName);
    }

    private IEnumerator IPlayAnimLoop(int index, float initDelay = 0)
    {
        // Wraps to 0 after the last entry so the sequence repeats; initDelay applies only to the
        // first call, because later calls pass 0.
        if (index >= _loopNum)
        {
            index = 0;
        }

        yield return new WaitForSeconds(
            initDelay + GetRandomDelay(_loopAnimInfos[index].delayRange));

        string animName = _loopAnimInfos[index].animName;
        _roleAnim.Play(animName);

        yield return new WaitForSeconds(_roleAnim.GetAnimLength(animName));

        // Each step starts a fresh coroutine for the next index, so the cycle runs until
        // coroutines stop with the object.
        StartCoroutine(IPlayAnimLoop(++index, 0f));
    }

    /// <summary>
    /// The float overload of Random.Range gives any value between x and y.
    /// </summary>
    private float GetRandomDelay(Vector2 delayRange)
    {
        return Random.Range(delayRange.x, delayRange.y);
    }
}
