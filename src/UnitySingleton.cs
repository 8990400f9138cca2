/// <summary>
/// 单例基类
/// </summary>
using UnityEngine;

/// <summary>
/// 它实现了MonoBehaviour的派生类的单实例模式，同时支持作为场景对象在场景中挂在和动态代码添加
/// 不支持UnitySingleton的派生类的构造函数是private形式
/// 使用方法：
/// 1、如果是场景对象，直接将派生类类型的实例挂接到场景的对象上，调用时使用的静态函数为 class.Instance()；
/// 2、如果是动态添加，直接使用语句 class name = Game.GameInstance().addcomponent《class type》（）；
/// </summary>
public abstract class UnitySingleton<T> : MonoBehaviour where T : UnitySingleton<T>
{
    protected UnitySingleton()
    {
    }

    /// <summary>
    /// Static per closed generic type, so each T keeps its own cached instance.
    /// </summary>
    private static T _instance;

    public static T Instance
    {
        get
        {
            // Unity's overloaded == also treats a destroyed component as null, so a destroyed
            // instance is looked up or created again.
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(T)) as T;
                if (_instance == null)
                {
                    GameObject go = new GameObject(typeof(T).ToString());
                    _instance = go.AddComponent(typeof(T)) as T;
                    // Reached only when no active object of type T is found; DontDestroyOnLoad
                    // keeps the new object across scene loads.
                    DontDestroyOnLoad(go);
                }
            }

            return _instance;
        }
    }
}
