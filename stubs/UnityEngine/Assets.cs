// Stand-in for UnityEngine.AssetBundle and WWW: this build has no asset bundles and no network, so nothing loads.
using System;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        public static AssetBundle CreateFromFile(string path) => null;
        public Object mainAsset { get; }
        public Object Load(string name) => mainAsset;
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public class WWW : IDisposable
    {
        public WWW(string url) { error = "cannot load " + url; }
        public bool isDone => true;
        public string error { get; }
        public AssetBundle assetBundle => null;
        public void Dispose() { }
    }
}
