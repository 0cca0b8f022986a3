// Stand-in for Unity's UnityEngine.Resources, ResourceRequest, AssetBundle (+ requests and manifest): called members only.
// A prefab loaded by name is a placeholder GameObject asset of that name carrying the game's MonoBehaviour of that
// name where one exists. Textures load only from a file of that name under Application.dataPath/Resources
// (none ship, so they are null); text loads from such a file or is blank; other assets are blank placeholders.
// A bundle's text assets load from the bundle on disk when there is one: a folder of the bundle's name holding a
// file per asset (named after the asset, any extension), or a plain file of that name holding the one text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> sCache = new Dictionary<string, Object>();
        private static Dictionary<string, Type> sBehaviours;
        private static Dictionary<string, Type> sBehavioursAnyCase;
        private static int sAssemblyCount;

        // Called with each new placeholder prefab (a GameObject asset named after the asset) before the game's
        // component of that name is added to it: the host adds what the real prefab would hold (e.g. named children).
        public static Action<GameObject> PrefabFiller;

        // Called with each new placeholder child made inside a placeholder prefab (the object a serialized field or a
        // lookup names), already in its place in the tree: the host adds what the prefab would have on it.
        public static Action<GameObject> ChildFiller;

        // How many elements the prefab's author placed in a serialized list or array field (component type, field name)
        // of a game component on a placeholder prefab; 0 (or no host) leaves it empty.
        public static Func<Type, string, int> PrefabListLength;

        // The name the prefab gives the object a serialized field (component type, field name) points at, where it is
        // not the field's own (see Placeholders.ObjectName); null (or no host): the field's own.
        public static Func<Type, string, string> PrefabObjectName;

        // Called with each new placeholder prefab once the game's component of that name is on it: the host sets what
        // the prefab's inspector links (e.g. a button's On Click calling a method of that component).
        public static Action<GameObject> PrefabLinker;

        internal static string Folder
        {
            get { return Path.Combine(Application.dataPath, "Resources"); }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(GameObject));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
            {
                return null;
            }
            string key = systemTypeInstance.FullName + ":" + path;
            lock (sCache)
            {
                Object cached;
                if (sCache.TryGetValue(key, out cached) && cached != null)
                {
                    return cached;
                }
            }
            Object o = Make(path, systemTypeInstance);
            if (o != null)
            {
                lock (sCache)
                {
                    sCache[key] = o;
                }
            }
            return o;
        }

        public static ResourceRequest LoadAsync(string path)
        {
            return LoadAsync(path, typeof(GameObject));
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return LoadAsync(path, typeof(T));
        }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest req = new ResourceRequest();
            Engine.AtFrameStart(delegate
            {
                req.mAsset = Load(path, type);
                req.Complete();
            });
            return req;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return new T[0];
        }

        public static Object[] LoadAll(string path)
        {
            return new Object[0];
        }

        public static void UnloadAsset(Object assetToUnload)
        {
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }

        internal static string LastName(string path)
        {
            string n = path.Replace('\\', '/');
            int slash = n.LastIndexOf('/');
            return slash < 0 ? n : n.Substring(slash + 1);
        }

        private static string FindFile(string path, params string[] extensions)
        {
            foreach (string ext in extensions)
            {
                string f = Path.Combine(Folder, path + ext);
                if (File.Exists(f))
                {
                    return f;
                }
            }
            return null;
        }

        internal static Object Make(string path, Type type)
        {
            string name = LastName(path);
            if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = MakePrefab(name);
                if (type == typeof(GameObject) || type == typeof(Object))
                {
                    return prefab;
                }
                return prefab.GetComponent(type);
            }
            if (type == typeof(Texture2D) || type == typeof(Texture))
            {
                string file = FindFile(path, ".png", ".jpg", ".jpeg");
                if (file == null)
                {
                    return null;
                }
                Texture2D t = new Texture2D();
                t.LoadImage(File.ReadAllBytes(file));
                t.name = name;
                return t;
            }
            if (type == typeof(Sprite))
            {
                Texture2D t = (Texture2D)Make(path, typeof(Texture2D)) ?? new Texture2D();
                Sprite s = Sprite.Create(t, new Rect(0f, 0f, t.width, t.height), new Vector2(0.5f, 0.5f));
                s.name = name;
                return s;
            }
            if (typeof(TextAsset).IsAssignableFrom(type))
            {
                string file = FindFile(path, ".txt", ".json", ".bytes", ".xml", ".csv", ".lua", "");
                TextAsset ta = file == null ? new TextAsset() : new TextAsset(File.ReadAllBytes(file));
                ta.name = name;
                return ta;
            }
            if (type.IsAbstract)
            {
                return null;
            }
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        // A placeholder prefab: a GameObject asset (not in the scene) with the game's MonoBehaviour of that name.
        internal static GameObject MakePrefab(string name)
        {
            GameObject go = new GameObject(name, true);
            go.mPlaceholder = true;
            Fill(PrefabFiller, go);
            Type t = FindBehaviour(name);
            if (t != null)
            {
                go.AddComponent(t);
            }
            Fill(PrefabLinker, go);
            return go;
        }

        internal static void Fill(Action<GameObject> filler, GameObject go)
        {
            if (filler != null)
            {
                try
                {
                    filler(go);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        private static bool ReferencesEngine(Assembly a)
        {
            string engine = typeof(Object).Assembly.GetName().Name;
            foreach (AssemblyName n in a.GetReferencedAssemblies())
            {
                if (n.Name == engine)
                {
                    return true;
                }
            }
            return false;
        }

        internal static Type FindBehaviour(string simpleName)
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            lock (sCache)
            {
                if (sBehaviours == null || sAssemblyCount != assemblies.Length)
                {
                    sAssemblyCount = assemblies.Length;
                    sBehaviours = new Dictionary<string, Type>();
                    sBehavioursAnyCase = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                    foreach (Assembly a in assemblies)
                    {
                        if (a == typeof(Object).Assembly || a.IsDynamic || !ReferencesEngine(a))
                        {
                            continue;
                        }
                        Type[] types;
                        try
                        {
                            types = a.GetTypes();
                        }
                        catch (ReflectionTypeLoadException e)
                        {
                            types = e.Types;
                        }
                        foreach (Type t in types)
                        {
                            if (t == null || t.IsAbstract || t.IsGenericTypeDefinition || !typeof(MonoBehaviour).IsAssignableFrom(t))
                            {
                                continue;
                            }
                            if (!sBehaviours.ContainsKey(t.Name))
                            {
                                sBehaviours[t.Name] = t;
                            }
                            if (!sBehavioursAnyCase.ContainsKey(t.Name))
                            {
                                sBehavioursAnyCase[t.Name] = t;
                            }
                        }
                    }
                }
                Type found;
                if (sBehaviours.TryGetValue(simpleName, out found) || sBehavioursAnyCase.TryGetValue(simpleName, out found))
                {
                    return found;
                }
                return null;
            }
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object mAsset;

        public Object asset
        {
            get { return mAsset; }
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle mBundle;

        public AssetBundle assetBundle
        {
            get { return mBundle; }
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object mAsset;

        public Object asset
        {
            get { return mAsset; }
        }

        public Object[] allAssets
        {
            get { return mAsset == null ? new Object[0] : new Object[] { mAsset }; }
        }
    }

    // A bundle loaded by its file name: its assets are made by name as Resources makes them.
    public class AssetBundle : Object
    {
        private string mPath;
        private readonly Dictionary<string, Object> mAssets = new Dictionary<string, Object>();

        internal AssetBundle()
        {
        }

        private static AssetBundle Open(string path)
        {
            AssetBundle ab = new AssetBundle();
            ab.mPath = path;
            ab.name = Resources.LastName(path ?? "");
            return ab;
        }

        public static AssetBundle LoadFromFile(string path)
        {
            return Open(path);
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            AssetBundleCreateRequest req = new AssetBundleCreateRequest();
            Engine.AtFrameStart(delegate
            {
                req.mBundle = Open(path);
                req.Complete();
            });
            return req;
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            return Open("memory");
        }

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
        {
            return LoadFromFileAsync("memory");
        }

        public bool isStreamedSceneAssetBundle
        {
            get { return false; }
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return LoadAsset(name, typeof(T)) as T;
        }

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        public Object LoadAsset(string name, Type type)
        {
            if (type == typeof(AssetBundleManifest))
            {
                return new AssetBundleManifest(mPath == null ? null : Path.GetDirectoryName(mPath), name);
            }
            string key = type.FullName + ":" + name;
            Object o;
            if (!mAssets.TryGetValue(key, out o) || o == null)
            {
                o = LoadText(name, type) ?? Resources.Make(name, type);
                mAssets[key] = o;
            }
            return o;
        }

        // The text asset of that name from the bundle on disk (its folder's file of that name, or the bundle file).
        private TextAsset LoadText(string name, Type type)
        {
            if (mPath == null || !typeof(TextAsset).IsAssignableFrom(type))
            {
                return null;
            }
            string file = null;
            if (Directory.Exists(mPath))
            {
                foreach (string f in Directory.GetFiles(mPath))
                {
                    if (string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase))
                    {
                        file = f;
                        break;
                    }
                }
            }
            else if (File.Exists(mPath))
            {
                file = mPath;
            }
            if (file == null)
            {
                return null;
            }
            TextAsset ta = new TextAsset(File.ReadAllBytes(file));
            ta.name = name;
            return ta;
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object
        {
            return LoadAssetAsync(name, typeof(T));
        }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            AssetBundleRequest req = new AssetBundleRequest();
            Engine.AtFrameStart(delegate
            {
                req.mAsset = LoadAsset(name, type);
                req.Complete();
            });
            return req;
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            List<T> result = new List<T>();
            foreach (Object o in mAssets.Values)
            {
                T t = o as T;
                if (t != null)
                {
                    result.Add(t);
                }
            }
            return result.ToArray();
        }

        public Object[] LoadAllAssets()
        {
            return new List<Object>(mAssets.Values).ToArray();
        }

        public string[] GetAllAssetNames()
        {
            return new string[0];
        }

        public bool Contains(string name)
        {
            return true;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            mAssets.Clear();
        }
    }

    // The list of bundles: the names the host gives (BundleNames: what the build holds) and the bundles found beside
    // the manifest's bundle (files without extension, and folders holding asset files).
    public class AssetBundleManifest : Object
    {
        public static IList<string> BundleNames;

        private readonly string mDir;

        internal AssetBundleManifest(string dir, string name)
        {
            mDir = dir;
            this.name = name;
        }

        public string[] GetAllAssetBundles()
        {
            List<string> result = BundleNames == null ? new List<string>() : new List<string>(BundleNames);
            if (mDir != null && Directory.Exists(mDir))
            {
                foreach (string f in Directory.GetFiles(mDir, "*", SearchOption.AllDirectories))
                {
                    string rel = Path.GetRelativePath(mDir, f).Replace('\\', '/');
                    if (Path.HasExtension(rel) && rel.IndexOf('/') > 0 && !rel.EndsWith(".manifest", StringComparison.Ordinal))
                    {
                        rel = rel.Substring(0, rel.LastIndexOf('/'));
                    }
                    if (rel != "ab" && !rel.EndsWith(".manifest", StringComparison.Ordinal) && !result.Contains(rel))
                    {
                        result.Add(rel);
                    }
                }
            }
            return result.ToArray();
        }

        public string[] GetAllDependencies(string assetBundleName)
        {
            return new string[0];
        }

        public string[] GetDirectDependencies(string assetBundleName)
        {
            return new string[0];
        }

    }
}
