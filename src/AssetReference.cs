/*
 * Reference-counts shared objects by name. Adding or accessing a name raises its count, and
 * Release lowers it. At zero the object goes to the destroy delegate and the name is forgotten.
 * Cache and Ref are always changed together, so a key is in one only if it is in the other.
 */
using System.Collections;

/// <summary>
/// 资源带引用缓存类。
/// </summary>
sealed internal class AssetReference<TValue> where TValue : class
{
    /// <summary>
    /// 资源销毁委托。
    /// </summary>
    public delegate void DestroyAsset(TValue value);

    DestroyAsset DestroyHandler = null;
    Hashtable Cache = new Hashtable();
    Hashtable Ref = new Hashtable();

    /// <summary>
    /// 构造一个资源引用的缓存模型。
    /// </summary>
    /// <param name="handler">资源销毁时的回调函数。</param>
    public AssetReference(DestroyAsset handler = null)
    {
        DestroyHandler = handler;
    }

    /// <summary>
    /// 向缓存器中添加资源，若重名，则为该名字的引用计数加1。
    /// </summary>
    /// <param name="key">资源名字</param>
    /// <param name="value">缓存的对象</param>
    public void AddNewAsset(string key, TValue value)
    {
        if (null == value)
        {
            return;
        }
        if (Ref.ContainsKey(key))
        {
            // A repeated add keeps the first stored object and only counts one more reference. A
            // null value is ignored entirely.
            Ref[key] = (int)Ref[key] + 1;
        }
        else
        {
            Cache[key] = value;
            Ref[key] = 1;
        }
    }
    /// <summary>
    /// 访问指定资源, 并使得该资源的引用计数加1。
    /// </summary>
    /// <param name="key">资源名称</param>
    /// <returns>资源</returns>
    public TValue AccessAsset(string key)
    {
        if (Cache.ContainsKey(key))
        {
            Ref[key] = (int)Ref[key] + 1;
            return Cache[key] as TValue;
        }
        return null;
    }
    /// <summary>
    /// 释放指定资源的引用计数，若释放后，引用计数<=0，则销毁该资源。
    /// </summary>
    /// <param name="key">资源名称</param>
    public void Release(string key)
    {
        if (Ref.ContainsKey(key))
        {
            Ref[key] = (int)Ref[key] - 1;
            // Each add or access needs a matching Release. E.g., one add plus two accesses gives a
            // count of 3, so the third Release destroys the object.
            if ((int)Ref[key] <= 0)
            {
                if (DestroyHandler != null)
                {
                    DestroyHandler(Cache[key] as TValue);
                }
                Cache.Remove(key);
                Ref.Remove(key);
            }
        }
    }
}
