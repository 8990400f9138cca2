/*
 * Keeps named objects in a bounded cache that is split between a recency list LRU and a frequency
 * list LFU. Each list is paired with a ghost list that remembers only the names of its evicted
 * entries. AddNewAsset checks the ghosts first, and a ghost hit moves one slot of target size
 * toward the list the name came from. AccessAsset promotes LRU hits into LFU and revives objects
 * that are still waiting to be destroyed. Evicted objects wait in RemoveList until Update hands
 * them to the destroy delegate, one per call.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 资源缓存模型。
/// </summary>
sealed internal class AssetCache<T> where T : class
{
    /// <summary>
    /// 资源销毁委托。
    /// </summary>
    public delegate void DestroyHandler(T t);

    int m_Max = 0;      // 缓存最大数量。
    int half = 0;      // 缓存模型一半数量。

    int LRULength = 0;        // 最近最久未使用链表的长度。
    int LFULength = 0;        // 最不常使用链表的长度。
    Hashtable CacheList = new Hashtable();
    /// <summary>
    /// Evicted objects waiting for Update. AddCache takes a key back out if it is re-added first,
    /// so that object is not destroyed.
    /// </summary>
    Hashtable RemoveList = new Hashtable();
    LinkedList<string> LRU = new LinkedList<string>();
    LinkedList<string> LRUGhost = new LinkedList<string>();
    LinkedList<string> LFU = new LinkedList<string>();
    LinkedList<string> LFUGhost = new LinkedList<string>();

    DestroyHandler Handler = null;

    /// <summary>
    /// 构建一个cache。
    /// </summary>
    /// <param name="max">缓存队列的最大长度。</param>
    /// <param name="handler">资源销毁的委托。</param>
    public AssetCache(int max, DestroyHandler handler = null)
    {
        //LRU链表和LFU链表的长度和不超过max,并且ghost队列的最大长度为缓存队列的一半。
        m_Max = (max + 1) / 2 * 2;
        // m_Max rounds max up to an even number, so 5 and 6 both give 6. Both targets start at
        // half, e.g. 3 each. Ghost hits move one unit between them, which keeps their sum at
        // m_Max.
        half = m_Max / 2;
        LRULength = half;
        LFULength = half;
        Handler = handler;
    }

    /// <summary>
    /// 调用每帧资源更新。
    /// </summary>
    public void Update()
    {
        if (RemoveList.Count > 0)
        {
            // Only the first entry the enumerator yields is handled, so evictions are destroyed
            // one per call. The entry leaves RemoveList before the handler runs, and with no
            // handler it is simply dropped.
            IDictionaryEnumerator i = RemoveList.GetEnumerator();
            if (i.MoveNext())
            {
                RemoveList.Remove(i.Key);
                if (Handler != null)
                {
                    Handler(i.Value as T);
                }
            }
        }
    }

    /// <summary>
    /// 添加一个新资源
    /// </summary>
    /// <param name="name">资源名字</param>
    /// <param name="obj">缓存的对象</param>
    public void AddNewAsset(string name, T obj)
    {
        if (StringHelper.IsNullOrBlank(name))
        {
            return;
        }
        // A name in LRUGhost was evicted from the recency side and is wanted again. LRU's target
        // grows by one, capped at m_Max, and LFU's shrinks by one, floored at 0. The name then
        // re-enters at the front of LRU and both lists are trimmed to their new targets.
        LinkedListNode<string> node = LRUGhost.Find(name);
        if (null != node)
        {
            //因为我们认为这是异常情况，额度也要跟着变化，不然可能会一直找不到
            LRULength++;
            if (LRULength > m_Max)
            {
                LRULength = m_Max;
            }

            LFULength--;
            if (LFULength < 0)
            {
                LFULength = 0;
            }

            LRUGhost.Remove(node);
            LRU.AddFirst(name);
            AddCache(name, obj);
            if (LRU.Count > LRULength)
            {
                LRUGhost.AddFirst(LRU.Last.Value);
                RemoveCache(LRU.Last.Value);
                LRU.RemoveLast();
            }
            if (LFU.Count > LFULength)
            {
                LFUGhost.AddFirst(LFU.Last.Value);
                if (LFUGhost.Count > half)
                {
                    LFUGhost.RemoveLast();
                }
                RemoveCache(LFU.Last.Value);
                LFU.RemoveLast();
            }
        }
        else
        {
            // Mirror case: an LFUGhost hit shifts one unit of target from LRU to LFU, and the name
            // re-enters at the front of LFU.
            node = LFUGhost.Find(name);
            if (null != node)
            {
                LFULength++;
                if (LFULength > m_Max)
                {
                    LFULength = m_Max;
                }
                LRULength--;
                if (LRULength < 0)
                {
                    LRULength = 0;
                }
                LFUGhost.Remove(node);
                LFU.AddFirst(name);
                AddCache(name, obj);
                if (LFU.Count > LFULength)
                {
                    LFUGhost.AddFirst(LFU.Last.Value);
                    RemoveCache(LFU.Last.Value);
                    LFU.RemoveLast();
                }
                if (LRU.Count > LRULength)
                {
                    LRUGhost.AddFirst(LRU.Last.Value);
                    if (LRUGhost.Count > half)
                    {
                        LRUGhost.RemoveLast();
                    }
                    RemoveCache(LRU.Last.Value);
                    LRU.RemoveLast();
                }
            }
            else
            {
                //都不是，新增加
                LRU.AddFirst(name);
                AddCache(name, obj);
                // A brand-new name competes only within LRU. E.g., with 3 names already in LRU and
                // LRULength 3, a fourth name pushes the oldest LRU name into LRUGhost and its
                // object into RemoveList.
                if (LRU.Count > LRULength)
                {
                    LRUGhost.AddFirst(LRU.Last.Value);
                    if (LRUGhost.Count > half)
                    {
                        LRUGhost.RemoveLast();
                    }
                    RemoveCache(LRU.Last.Value);
                    LRU.RemoveLast();
                }
            }
        }
    }
    /// <summary>
    /// 访问资源
    /// </summary>
    /// <param name="name">资源名称</param>
    /// <returns>资源</returns>
    public T AccessAsset(string name)
    {
        if (StringHelper.IsNullOrBlank(name))
        {
            return null;
        }
        // An LRU hit moves to the front of LFU. If LFULength is 0, the eviction below takes this
        // very name. It then misses CacheList, is not found in LFU, and is revived by the
        // RemoveList branch at the end.
        LinkedListNode<string> node = LRU.Find(name);
        if (null != node)
        {
            LRU.Remove(node);
            LFU.AddFirst(name);

            if (LFU.Count > LFULength)
            {
                node = LFU.Last;

                LFUGhost.AddFirst(node.Value);
                if (LFUGhost.Count > half)
                {
                    LFUGhost.RemoveLast();
                }
                RemoveCache(node.Value);
                LFU.RemoveLast();
            }
            if (CacheList.ContainsKey(name))
            {
                return CacheList[name] as T;
            }
        }

        node = LFU.Find(name);
        if (node != null)
        {
            LFU.Remove(node);
            LFU.AddFirst(name);
            if (CacheList.ContainsKey(name))
            {
                return CacheList[name] as T;
            }
        }

        // A parked object is revived through AddNewAsset, whose ghost checks choose its list. If
        // that re-add evicts it at once, the Hashtable indexer yields null.
        if (RemoveList.ContainsKey(name))
        {
            AddNewAsset(name, RemoveList[name] as T);
            return CacheList[name] as T;
        }
        return null;
    }

    private void AddCache(string key, T value)
    {
        //针对值存于移除列表里面，该策略不能消除
        if (RemoveList.ContainsKey(key))
        {
            RemoveList.Remove(key);
        }
        CacheList[key] = value;
    }

    private void RemoveCache(string key)
    {
        if (CacheList.ContainsKey(key))
        {
            RemoveList[key] = CacheList[key];
            CacheList.Remove(key);
        }
    }
}
