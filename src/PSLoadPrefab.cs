/*
 * Loads models, effects, textures, icons, atlases and audio clips by name. It reads from Resources
 * in the editor or when LoaderManager reports a local copy, and otherwise from an asset bundle
 * file under persistentDataPath and Platform, named by the name plus a kind extension. Models and
 * effects are cached as prefabs in two AssetCache instances and handed out as fresh instances.
 * Textures and icons share a reference-counted store, and the other getters load on every call.
 * Destroyed textures are tallied by pixel count, so Resources.UnloadUnusedAssets runs only once
 * enough has piled up.
 */
using UnityEngine;
using System.Collections.Generic;

public class PSLoadPrefab : CsharpSingleton<PSLoadPrefab>
{
    AssetCache<GameObject> ModelCache;      // 模型缓存。
    AssetCache<GameObject> EffectCache;     // 特效缓存。
    AssetReference<Texture> TextureReference;// 图片缓存。

    static AssetReference<Texture>.DestroyAsset DestroyTextureDelegate = null;// 销毁之前的准备工作。

    public PSLoadPrefab()
    {
        // Capacities split evenly between recency and frequency: 6 models give 3 and 3, and 30
        // effects give 15 and 15. No destroy handler is passed, so evicted prefabs are only
        // dropped from the caches.
        ModelCache = new AssetCache<GameObject>(6);
        EffectCache = new AssetCache<GameObject>(30);

        // The delegate is static and built once, so every instance shares it along with the static
        // DestroyTextures tally.
        if (DestroyTextureDelegate == null)
        {
            DestroyTextureDelegate = delegate(Texture texture)
            {
                // Records the destroyed texture's width times height under its name, then sums all
                // entries. E.g., one 1024x1024 texture gives 1,048,576, which is 1<<20, and
                // triggers an unload at once. Two 512x512 textures give only 524,288 and wait.
                DestroyTextures[texture.name] = texture.width * texture.height;
                // over 1mb
                int textureSize = 0;
                foreach (KeyValuePair<string, int> pair in DestroyTextures)
                {
                    textureSize += pair.Value;
                }
                if (textureSize >= (1 << 20))
                {
                    DestroyTextures.Clear();
                    Resources.UnloadUnusedAssets();
                }
            };
        }
        TextureReference = new AssetReference<Texture>(DestroyTextureDelegate);
    }

    /// <summary>
    /// 需要释放的对象字典列表
    /// </summary>
    static Dictionary<string, int> DestroyTextures = new Dictionary<string, int>();
    /// <summary>
    /// 调用每帧资源更新。
    /// </summary>
    public void Update()
    {
        // Each cache's Update releases at most one evicted prefab, so this must run regularly,
        // e.g. once per frame, or evictions stay parked in the caches.
        ModelCache.Update();
        EffectCache.Update();
    }
    /// <summary>
    /// 获取模型
    /// </summary>
    /// <param name="name">模型名称</param>
    /// <returns>模型</returns>
    public GameObject InstantiateModel(string name)
    {
        if (StringHelper.IsNullOrBlank(name))
        {
            return null;
        }
        // A cache hit returns a new instance of the cached prefab. The prefab itself is never
        // handed out, so callers may change or destroy what they get.
        GameObject obj = ModelCache.AccessAsset(name);
        if (null != obj)
        {
            return GameObject.Instantiate(obj) as GameObject;
        }
        //在编辑器情况下,优先使用资源目录
        if (LoaderManager.Editor || CsharpSingleton<LoaderManager>.Instance.IsLocalAsset(name + ".model"))
        {
            obj = Resources.Load<GameObject>("Prefab/Model/" + name);
        }
        else
        {
            string fullPath = FileHelper.PathCombine(Application.persistentDataPath, LoaderManager.Platform, name + ".model");
            // Unload(false) frees the bundle but keeps the loaded prefab alive, so the prefab
            // stays usable by the cache after the bundle is gone.
            AssetBundle ab = AssetBundle.CreateFromFile(fullPath);
            if (null == ab)
            {
                return null;
            }
            obj = ab.mainAsset as GameObject;
            ab.Unload(false);
        }
        if (null == obj)
        {
            return null;
        }
        // Only a successful load reaches the cache. A missing resource or bundle returns null and
        // leaves the cache untouched.
        ModelCache.AddNewAsset(name, obj);
        return GameObject.Instantiate(obj) as GameObject;
    }
    /// <summary>
    /// 根据名称读取特效
    /// </summary>
    /// <param name="name">特效名称</param>
    /// <returns>特效</returns>
    public GameObject InstantiateEffect(string name)
    {
        if (StringHelper.IsNullOrBlank(name))
        {
            return null;
        }
        // Same flow as InstantiateModel, but with the .effect extension, the Prefab/Effect folder
        // and the 30-entry effect cache.
        GameObject obj = EffectCache.AccessAsset(name);
        if (null != obj)
        {
            return GameObject.Instantiate(obj) as GameObject;
        }
        //在编辑器情况下,优先使用资源目录
        if (LoaderManager.Editor || CsharpSingleton<LoaderManager>.Instance.IsLocalAsset(name + ".effect"))
        {
            obj = Resources.Load<GameObject>("Prefab/Effect/" + name);
        }
        else
        {
            string fullPath = FileHelper.PathCombine(Application.persistentDataPath, LoaderManager.Platform, name + ".effect");
            AssetBundle ab = AssetBundle.CreateFromFile(fullPath);
            if (null == ab)
            {
                return null;
            }
            obj = ab.mainAsset as GameObject;
            ab.Unload(false);
        }
        if (null == obj)
        {
            return null;
        }
        EffectCache.AddNewAsset(name, obj);
        return GameObject.Instantiate(obj) as GameObject;
    }
    /// <summary>
    /// 获取模型贴图
    /// </summary>
    /// <param name="name">模型贴图名称</param>
    /// <returns>模型贴图</returns>
    public Texture GetModelTexture(string name)
    {
        if (StringHelper.IsNullOrBlank(name))
        {
            return null;
        }
        // Model textures are neither cached nor reference-counted. Each call loads anew, looking
        // up the bundle's object by the same name.
        Texture texture = null;
        //在编辑器情况下,优先使用资源目录
        if (LoaderManager.Editor || CsharpSingleton<LoaderManager>.Instance.IsLocalAsset(name + ".modeltexture"))
        {
            texture = Resources.Load<Texture>("Prefab/ModelTexture/" + name);
        }
        else
        {
            string path = FileHelper.PathCombine(Application.persistentDataPath, LoaderManager.Platform, name + ".modeltexture");
            AssetBundle ab = AssetBundle.CreateFromFile(path);
            if (null == ab)
            {
                return null;
            }
            texture = ab.Load(name) as Texture;
            ab.Unload(false);
        }
        return texture;
    }
    /// <summary>
    /// 获取一个texture
    /// </summary>
    /// <param name="name">贴图名称</param>
    /// <returns>贴图</returns>
    public Texture GetTexture(string name)
    {
        if (StringHelper.IsNullOrBlank(name))
        {
            return null;
        }
        //正在使用的取消加入删除字典
        DestroyTextures.Remove(name);
        // Each call, whether a hit or a new load, adds one reference. A matching ReleaseTexture is
        // needed per call before the texture can be destroyed.
        Texture texture = TextureReference.AccessAsset(name);
        if (null != texture)
        {
            return texture;
        }
        //在编辑器情况下,优先使用资源目录
        if (LoaderManager.Editor || CsharpSingleton<LoaderManager>.Instance.IsLocalAsset(name + ".texture"))
        {
            texture = Resources.Load<Texture>("Prefab/Texture/" + name);
        }
        else
        {
            string path = FileHelper.PathCombine(Application.persistentDataPath, LoaderManager.Platform, name + ".texture");
            AssetBundle ab = AssetBundle.CreateFromFile(path);
            if (null == ab)
            {
                return null;
            }
            texture = ab.Load(name) as Texture;
            ab.Unload(false);
        }
        // If the load yielded null, AddNewAsset ignores it and null is returned. A loaded texture
        // starts with a count of 1.
        TextureReference.AddNewAsset(name, texture);
        return texture;
    }

    public Texture GetNoPack(string name)
    {
        if (StringHelper.IsNullOrBlank(name))
        {
            return null;
        }
        Texture texture = null;
        //在编辑器情况下,优先使用资源目录
        if (LoaderManager.Editor || CsharpSingleton<LoaderManager>.Instance.IsLocalAsset(name + ".nopack"))
        {
            texture = Resources.Load<Texture>("Prefab/NoPack/" + name);
        }
        else
        {
            string path = FileHelper.PathCombine(Application.persistentDataPath, LoaderManager.Platform, name + ".nopack");
            AssetBundle ab = AssetBundle.CreateFromFile(path);
            if (null == ab)
            {
                return null;
            }
            texture = ab.Load(name) as Texture;
            ab.Unload(false);
        }
        return texture;
    }

    /// <summary>
    /// 获取一个图标
    /// </summary>
    /// <param name="name">图标名称</param>
    /// <returns>图标贴图</returns>
    public Texture GetIcon(string name)
    {
        if (StringHelper.IsNullOrBlank(name))
        {
            return null;
        }
        // Icons share TextureReference with GetTexture and are keyed only by name, so an icon and
        // a texture with the same name share one entry and one count.
        Texture texture = TextureReference.AccessAsset(name);
        if (null != texture)
        {
            return texture;
        }
        //在编辑器情况下,优先使用资源目录
        if (LoaderManager.Editor || CsharpSingleton<LoaderManager>.Instance.IsLocalAsset(name + ".icon"))
        {
            texture = Resources.Load<Texture>("Prefab/Icon/" + name);
        }
        else
        {
            string path = FileHelper.PathCombine(Application.persistentDataPath, LoaderManager.Platform, name + ".icon");
            AssetBundle ab = AssetBundle.CreateFromFile(path);
            if (null == ab)
            {
                return null;
            }
            texture = ab.Load(name) as Texture;
            ab.Unload(false);
        }
        TextureReference.AddNewAsset(name, texture);
        return texture;
    }

    public Texture GetAtlas(string name)
    {
        if (StringHelper.IsNullOrBlank(name))
        {
            return null;
        }
        // Atlases, like model textures and no-pack textures, are loaded afresh on every call with
        // no caching.
        Texture atlas = null;
        if (LoaderManager.Editor || CsharpSingleton<LoaderManager>.Instance.IsLocalAsset(name + ".atlas"))
        {
            atlas = Resources.Load<Texture>("Prefab/Atlas/" + name);
        }
        else
        {
            string path = FileHelper.PathCombine(Application.persistentDataPath, LoaderManager.Platform, name + ".atlas");
            AssetBundle ab = AssetBundle.CreateFromFile(path);
            if (null == ab)
            {
                return null;
            }
            atlas = ab.Load(name) as Texture;
            ab.Unload(false);
        }
        return atlas;
    }

    /// <summary>
    /// 释放一个texture
    /// </summary>
    /// <param name="name">贴图名称</param>
    public void ReleaseTexture(string name)
    {
        // When the count reaches zero, the shared delegate records the texture's size and may
        // trigger an unload.
        TextureReference.Release(name);
    }
    /// <summary>
    /// 销毁过期的贴图资源
    /// </summary>
    public void DestroyTexture()
    {
        //check
        int textureSize = 0;
        foreach (KeyValuePair<string, int> pair in DestroyTextures)
        {
            textureSize += pair.Value;
        }
        // Uses half the delegate's threshold: 1<<19 is 524,288 pixels, e.g. a single 512x1024
        // texture.
        if (textureSize >= (1 << 19))
        {
            DestroyTextures.Clear();
            Resources.UnloadUnusedAssets();
        }
    }

    public AudioClip GetAudioClip(string name)
    {
        if (StringHelper.IsNullOrBlank(name))
        {
            return null;
        }
        //在编辑器情况下,优先使用资源目录
        if (LoaderManager.Editor || CsharpSingleton<LoaderManager>.Instance.IsLocalAsset(name + ".sounds"))
        {
            AudioClip obj = Resources.Load<AudioClip>("Prefab/Sounds/" + name);
            return obj;
        }
        // Audio clips are not cached; each call loads the clip again from Resources or a fresh
        // bundle.
        string fullPath = FileHelper.PathCombine(Application.persistentDataPath, LoaderManager.Platform, name + ".sounds");
        AssetBundle ab = AssetBundle.CreateFromFile(fullPath);
        if (null == ab)
        {
            return null;
        }
        AudioClip clip = ab.Load(name) as AudioClip;
        ab.Unload(false);
        return clip;
    }
}
