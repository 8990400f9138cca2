/// <summary>
/// 单例基类
/// </summary>
using UnityEngine;

/// <summary>
/// 它实现了MonoBehaviour的派生类的单实例模式，同时支持作为场景对象在场景中挂在和动态代码添加
/// 不支持SceneSingleton的派生类的构造函数是private形式
/// 使用方法：
/// 1、如果是场景对象，直接将派生类类型的实例挂接到场景的对象上，调用时使用的静态函数为 class.Instance()；
/// 2、如果是动态添加，直接使用类型 class name = Game.GameInstance.AddComponent《class type》（）
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class SceneSingleton<T> : MonoBehaviour where T : SceneSingleton<T>
{
    protected SceneSingleton()
    {
    }

    
    protected static T _instance;

    public static T Instance
    {
        get
        {
            // Unity's overloaded null check also catches a destroyed instance, so a new lookup
            // happens after a scene unload.
            if (_instance == null)
            {
                // If nothing is found this stays null and every access repeats the scene search;
                // no object is created.
                _instance = FindObjectOfType(typeof(T)) as T;
                if (_instance == null)
                {
                }
            }
                
            return _instance;
        }
    }
}
