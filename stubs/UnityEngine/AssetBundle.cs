// Stand-in for the Unity engine: AssetBundle (a bundle file here is a plain list of Resources paths, one a line).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        string[] assetNames;

        internal static AssetBundle FromBytes(byte[] data, string name)
        {
            var names = new List<string>();
            foreach (string line in Encoding.UTF8.GetString(data).Split('\n'))
                if (line.Trim().Length > 0) names.Add(line.Trim());
            return new AssetBundle { assetNames = names.ToArray(), name = Path.GetFileName(name) };
        }

        public static AssetBundle LoadFromFile(string path)
        {
            return File.Exists(path) ? FromBytes(File.ReadAllBytes(path), path) : null;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            // The bundle is read before this returns, where Unity loads it in the background.
            var req = new AssetBundleCreateRequest { assetBundle = LoadFromFile(path) };
            req.Complete();
            return req;
        }

        public string[] GetAllAssetNames() { return (string[])assetNames.Clone(); }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type)
        {
            // Any name yields a new, empty manifest here.
            if (type == typeof(AssetBundleManifest)) return new AssetBundleManifest { name = name };
            foreach (string n in assetNames)
                if (n == name || Path.GetFileNameWithoutExtension(n) == name) return Resources.Load(n, type);
            return null;
        }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var req = new AssetBundleRequest { asset = LoadAsset(name, type) };
            req.Complete();
            return req;
        }

        public Object[] LoadAllAssets()
        {
            var list = new List<Object>();
            foreach (string n in assetNames) list.Add(Resources.Load(n));
            return list.ToArray();
        }

        /// <summary>
        /// The flag is ignored here; when it is true, Unity also destroys the assets loaded from
        /// the bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    // The bundles here have no dependencies or variants.
    public class AssetBundleManifest : Object
    {
        public string[] GetAllDependencies(string assetBundleName) { return new string[0]; }
        public string[] GetAllAssetBundlesWithVariant() { return new string[0]; }
    }
}
