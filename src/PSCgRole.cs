/*
 * Abstract base for cutscene roles. Subclasses must implement Show and Hide, and MethodType names
 * exactly those two, so an event can find a method by the string GetMethodName returns. Awake
 * caches the transform that roleTrans returns. roleAnim searches the children again on every
 * access.
 */
using UnityEngine;

/// <summary>
/// 剧情角色基类：PSCgAgent（战斗角色的替身）与PSCgNpc（剧情专用角色）
/// </summary>
public abstract class PSCgRole : MonoBehaviour
{
    // 剧情事件可调用的方法（名称与方法名一致）
    public enum MethodType
    {
        Show,
        Hide,
    }

    protected const string prefabPath = "Resources/Prefab/Model/";

    [SerializeField]
    protected int _id;
    [SerializeField]
    protected PSCgEvent.CgRoleType _cgRoleType;
    [SerializeField]
    protected string _prefabName;
    [SerializeField]
    protected float _modelScale = 1f;
    [SerializeField]
    protected bool _isLeft;
    [SerializeField]
    protected bool _editorMode;

    protected Transform _mTrans;
    protected PSBattleRole _role;

    public int id
    {
        get { return _id; }
    }

    public virtual PSRoleAnim roleAnim
    {
        get { return GetComponentInChildren<PSRoleAnim>(); }
    }

    public virtual Transform roleTrans
    {
        get { return _mTrans; }
    }

    public static string GetMethodName(MethodType methodType)
    {
        // Enum ToString gives the member name, so Show gives "Show".
        return methodType.ToString();
    }

    public abstract void Show();

    public abstract void Hide();

    protected virtual void Awake()
    {
        _mTrans = transform;
    }

    protected virtual void Start()
    {
    }
}
