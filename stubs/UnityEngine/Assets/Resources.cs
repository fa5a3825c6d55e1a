// Stand-in for the Unity engine: loading assets. No art or prefab of the game exists here:
// Resources.Load gives a TextAsset from a file under EngineLoop.ResourcesFolder (path plus .txt,
// .json, .bytes, .csv or .xml), a blank placeholder for art (textures, sprites, materials, audio,
// animation clips),
// a scriptable object from a settings asset (below), and null for anything else (prefabs), as for
// a path that holds nothing. An asset bundle opens from a file that exists and holds blank
// placeholders in the same way (one of no prefabs gives a blank texture for an asset of any type);
// an asset asked for with its sub-assets (an atlas or sprite sheet) that is no prefab is one blank
// texture of its name, its sprites unknown.
//
// A scriptable object's asset is a JSON file at the path plus ".asset": its saved fields by name
// (public or [SerializeField], nested lists, arrays, serializable classes and structs; an enum by
// name or number), and under "m_Script" the full name of its class when that is not the type asked
// for. References to other assets are not kept.
//
// An asset bundle holds blank placeholders, but for the prefabs its file lists: a JSON object of
// asset names, each a prefab: the object's "name", its "components" (each "m_Script", the
// component's class, then its saved fields as above) and its "children". A field that names an
// object holds {"ref": its path under the prefab's root, "" for the root} or {"prefab": a prefab of
// its own}; one that names art holds {"asset": its name}, a blank placeholder. A prefab is built
// under a hidden inactive holder, so that only the clones Instantiate makes of it wake up, and that
// outlives scene loads as an asset does; a search of its children for components stops at the
// holder, as in an asset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(string name, byte[] data) { this.name = name; this.data = data; }

        public string text { get { return Encoding.UTF8.GetString(data); } }
        public byte[] bytes { get { return data; } }
        public override string ToString() { return text; }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var instance = (ScriptableObject)Activator.CreateInstance(type, true);
            instance.name = "";
            Messages.Send(instance, "Awake");
            Messages.Send(instance, "OnEnable");
            return instance;
        }
        public static ScriptableObject CreateInstance(string className)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
            return type == null ? null : CreateInstance(type);
        }
    }

    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
        public string stringParameter { get; set; }
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        AnimationEvent[] m_Events = new AnimationEvent[0];

        public float length { get; set; }
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool isLooping { get { return wrapMode == WrapMode.Loop; } }
        public bool legacy { get; set; }
        public AnimationEvent[] events { get { return (AnimationEvent[])m_Events.Clone(); } set { m_Events = value ?? new AnimationEvent[0]; } }
        public void AddEvent(AnimationEvent evt) { m_Events = m_Events.Concat(new[] { evt }).OrderBy(e => e.time).ToArray(); }
        /// <summary>
        /// Does nothing in this stub, where Unity poses the object's animated properties as the
        /// clip stands at that time.
        /// </summary>
        public void SampleAnimation(GameObject go, float time) { }
    }

    public sealed class AudioClip : Object
    {
        /// <summary>
        /// These values are fixed because no sound data exists here, where Unity reports the
        /// imported clip's duration, sample count, channel count and sample rate.
        /// </summary>
        public float length { get { return 0f; } }
        public int samples { get { return 0; } }
        public int channels { get { return 1; } }
        public int frequency { get { return 44100; } }
    }

    public class ResourceRequest : AsyncOperation
    {
        /// <summary>
        /// The request is done at once with the asset already loaded, where Unity's request loads
        /// in the background and may not be done when returned.
        /// </summary>
        internal ResourceRequest(Object asset) { this.asset = asset; Complete(); }
        public Object asset { get; }
    }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".json", ".bytes", ".csv", ".xml", ".html", "" };

        internal static Object Placeholder(string path, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(path);
            if (type.IsAssignableFrom(typeof(TextAsset)) && type != typeof(Object))
                return LoadText(path);
            // Art is made whether or not any file lies at the path, where Unity's Resources.Load
            // gives null for a path holding no asset.
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(2, 2) { name = name };
            if (type == typeof(Sprite)) return Sprite.Create(new Texture2D(2, 2) { name = name }, new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f));
            if (type == typeof(RenderTexture)) return new RenderTexture(2, 2, 0) { name = name };
            if (type == typeof(Material)) return new Material(Shader.Find("Default")) { name = name };
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            if (type == typeof(AnimationClip)) return new AnimationClip { name = name };
            if ((type == typeof(Object) || type == typeof(GameObject)) && File.Exists(Path.Combine(EngineLoop.ResourcesFolder, path + ".prefab")))
                return LoadPrefab(path);
            if (type == typeof(Object)) return LoadText(path);
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return LoadScriptableObject(path, type);
            return null;
        }

        // A prefab shipped as a .prefab file is a blank placeholder: an inactive object of its name,
        // with nothing on it, to be instantiated.
        static GameObject LoadPrefab(string path)
        {
            var prefab = new GameObject(Path.GetFileName(path));
            prefab.SetActive(false);
            return prefab;
        }

        static ScriptableObject LoadScriptableObject(string path, Type type)
        {
            string file = Path.Combine(EngineLoop.ResourcesFolder, path + ".asset");
            if (!File.Exists(file)) return null;
            using (var document = JsonDocument.Parse(File.ReadAllText(file)))
            {
                var json = document.RootElement;
                JsonElement script;
                if (json.TryGetProperty("m_Script", out script))
                {
                    var saved = FindType(script.GetString());
                    if (saved == null || !type.IsAssignableFrom(saved)) return null;
                    type = saved;
                }
                var asset = ScriptableObject.CreateInstance(type);
                asset.name = Path.GetFileName(path);
                ReadFields(asset, json);
                return asset;
            }
        }

        // A class of a loaded assembly, or of one they reference that is not loaded yet.
        static Type FindType(string fullName)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            return assemblies.Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null)
                ?? assemblies.SelectMany(a => a.GetReferencedAssemblies()).Select(n => LoadAssembly(n)?.GetType(fullName)).FirstOrDefault(t => t != null);
        }

        static Assembly LoadAssembly(AssemblyName name)
        {
            try { return Assembly.Load(name); }
            catch (IOException) { return null; }
        }

        internal static GameObject BuildPrefab(JsonElement json)
        {
            var holder = new GameObject("prefab holder");
            holder.SetActive(false);
            holder.holdsAsset = true;
            Object.DontDestroyOnLoad(holder);
            var root = BuildObject(json, holder.transform);
            FillObject(json, root, root);
            return root;
        }

        static IEnumerable<JsonElement> Items(JsonElement json, string name)
        {
            JsonElement items;
            return json.TryGetProperty(name, out items) ? items.EnumerateArray() : Enumerable.Empty<JsonElement>();
        }

        static GameObject BuildObject(JsonElement json, Transform parent)
        {
            var types = Items(json, "components").Select(c => FindType(c.GetProperty("m_Script").GetString())).ToList();
            var go = new GameObject(json.GetProperty("name").GetString(), types.Where(t => t == typeof(RectTransform)).ToArray());
            go.transform.SetParent(parent, false);
            foreach (var type in types.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                go.AddComponent(type);
            foreach (var child in Items(json, "children"))
                BuildObject(child, go.transform);
            return go;
        }

        static void FillObject(JsonElement json, GameObject go, GameObject root)
        {
            var seen = new List<Type>();
            foreach (var c in Items(json, "components"))
            {
                var type = FindType(c.GetProperty("m_Script").GetString());
                ReadFields(go.GetComponents(type)[seen.Count(t => t == type)], c, root);
                seen.Add(type);
            }
            int i = 0;
            foreach (var child in Items(json, "children"))
                FillObject(child, go.transform.GetChild(i++).gameObject, root);
        }

        static void ReadFields(object target, JsonElement json, GameObject root = null)
        {
            for (var t = target.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    JsonElement value;
                    // Readonly fields named in the JSON are set here too, where Unity's serializer
                    // skips readonly fields.
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsNotSerialized && json.TryGetProperty(field.Name, out value))
                        field.SetValue(target, ReadValue(value, field.FieldType, field.GetValue(target), root));
                }
        }

        static object ReadValue(JsonElement json, Type type, object current, GameObject root)
        {
            if (type == typeof(string)) return json.GetString();
            if (type == typeof(bool)) return json.GetBoolean();
            if (type.IsEnum) return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt64());
            if (type.IsPrimitive) return Convert.ChangeType(json.GetDouble(), type);
            if (typeof(Object).IsAssignableFrom(type))
            {
                JsonElement named;
                GameObject target = null;
                if (json.ValueKind == JsonValueKind.Object && root != null && json.TryGetProperty("ref", out named))
                    target = root.transform.Find(named.GetString())?.gameObject;
                else if (json.ValueKind == JsonValueKind.Object && json.TryGetProperty("prefab", out named))
                    target = BuildPrefab(named);
                else if (json.ValueKind == JsonValueKind.Object && json.TryGetProperty("asset", out named))
                    return Placeholder(named.GetString(), type);
                else
                    return current;
                return target == null || type == typeof(GameObject) ? target : (object)target.GetComponent(type);
            }
            var element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                var items = json.EnumerateArray().Select(item => ReadValue(item, element, null, root)).ToList();
                var list = type.IsArray ? (IList)Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Count; i++)
                    if (type.IsArray) list[i] = items[i]; else list.Add(items[i]);
                return list;
            }
            var value = current ?? Activator.CreateInstance(type, true);
            ReadFields(value, json, root);
            return value;
        }

        static TextAsset LoadText(string path)
        {
            foreach (var extension in textExtensions)
            {
                string file = Path.Combine(EngineLoop.ResourcesFolder, path + extension);
                if (File.Exists(file)) return new TextAsset(Path.GetFileName(path), File.ReadAllBytes(file));
            }
            return null;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance) { return Placeholder(path, systemTypeInstance); }
        public static ResourceRequest LoadAsync(string path) { return new ResourceRequest(Load(path)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return new ResourceRequest(Load<T>(path)); }
        public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest(Load(path, type)); }

        // Every text file in the folder of that path.
        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(EngineLoop.ResourcesFolder, path);
            // A path to a single file, or a type TextAsset does not fit, gives an empty array, and
            // any file in the folder becomes a TextAsset, where Unity returns the assets of that
            // type found at the path.
            if (!Directory.Exists(folder) || !systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return new Object[0];
            return Directory.GetFiles(folder)
                .Select(f => (Object)new TextAsset(Path.GetFileNameWithoutExtension(f), File.ReadAllBytes(f)))
                .ToArray();
        }

        /// <summary>
        /// Does nothing here, where Unity frees the asset from memory so that it is reloaded from
        /// disk when next used.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { return new ResourceRequest(null); }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal AssetBundleRequest(Object asset, Object[] allAssets) { this.asset = asset; this.allAssets = allAssets; Complete(); }
        public Object asset { get; }
        public Object[] allAssets { get; }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundleCreateRequest(AssetBundle bundle) { assetBundle = bundle; Complete(); }
        public AssetBundle assetBundle { get; }
    }

    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> loaded = new List<AssetBundle>();
        readonly Dictionary<string, string> prefabs = new Dictionary<string, string>();

        AssetBundle(string name, byte[] content)
        {
            this.name = name;
            loaded.Add(this);
            var text = Encoding.UTF8.GetString(content).TrimStart();
            if (!text.StartsWith("{")) return;
            using (var document = JsonDocument.Parse(text))
                foreach (var asset in document.RootElement.EnumerateObject())
                    prefabs[asset.Name] = asset.Value.GetRawText();
        }

        public bool isStreamedSceneAssetBundle { get { return false; } }

        /// <summary>
        /// Each call opens a new bundle and adds it to the loaded list, even for a file already
        /// open, where Unity logs an error and gives null for a bundle already loaded.
        /// </summary>
        public static AssetBundle LoadFromFile(string path) { return File.Exists(path) ? new AssetBundle(Path.GetFileName(path), File.ReadAllBytes(path)) : null; }
        /// <summary>
        /// The crc, and the offset below, are ignored, where Unity fails the load on a nonzero crc
        /// that does not match and starts reading that many bytes into the file.
        /// </summary>
        public static AssetBundle LoadFromFile(string path, uint crc) { return LoadFromFile(path); }
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset) { return LoadFromFile(path); }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return new AssetBundleCreateRequest(LoadFromFile(path)); }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) { return new AssetBundleCreateRequest(LoadFromFile(path)); }
        public static AssetBundle LoadFromMemory(byte[] binary) { return binary != null && binary.Length > 0 ? new AssetBundle("memory", binary) : null; }
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc) { return LoadFromMemory(binary); }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) { return new AssetBundleCreateRequest(LoadFromMemory(binary)); }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary, uint crc) { return new AssetBundleCreateRequest(LoadFromMemory(binary)); }
        public static AssetBundle[] GetAllLoadedAssetBundles() { return loaded.ToArray(); }
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { loaded.Clear(); }

        /// <summary>
        /// Always false, and the names below are always empty, even for prefabs the file lists,
        /// where Unity reports the assets the bundle holds.
        /// </summary>
        public bool Contains(string name) { return false; }
        public string[] GetAllAssetNames() { return new string[0]; }
        public string[] GetAllScenePaths() { return new string[0]; }
        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type)
        {
            string prefab;
            // Each call builds a fresh prefab under a new holder, where Unity gives back the same
            // asset object on repeated loads of a name.
            if (prefabs.TryGetValue(name, out prefab) && (type == typeof(Object) || type == typeof(GameObject)))
                using (var document = JsonDocument.Parse(prefab))
                    return Resources.BuildPrefab(document.RootElement);
            // A name the bundle does not hold can still yield a placeholder for a type other than
            // Object, where Unity returns null for it.
            return type != typeof(Object) ? Resources.Placeholder(name, type) : prefabs.Count == 0 ? Resources.Placeholder(name, typeof(Texture2D)) : null;
        }
        public AssetBundleRequest LoadAssetAsync(string name) { return new AssetBundleRequest(LoadAsset(name), new Object[0]); }
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object { return new AssetBundleRequest(LoadAsset<T>(name), new Object[0]); }
        public AssetBundleRequest LoadAssetAsync(string name, Type type) { return new AssetBundleRequest(LoadAsset(name, type), new Object[0]); }
        public Object[] LoadAssetWithSubAssets(string name) { return LoadAssetWithSubAssets(name, typeof(Object)); }
        public T[] LoadAssetWithSubAssets<T>(string name) where T : Object { return LoadAssetWithSubAssets(name, typeof(T)).Cast<T>().ToArray(); }
        public Object[] LoadAssetWithSubAssets(string name, Type type) { var asset = LoadAsset(name, type) ?? (type == typeof(Object) ? Resources.Placeholder(name, typeof(Texture2D)) : null); return asset == null ? new Object[0] : new[] { asset }; }
        public AssetBundleRequest LoadAssetWithSubAssetsAsync(string name) { return new AssetBundleRequest(LoadAsset(name), LoadAssetWithSubAssets(name)); }
        public AssetBundleRequest LoadAssetWithSubAssetsAsync<T>(string name) where T : Object { return new AssetBundleRequest(LoadAsset<T>(name), LoadAssetWithSubAssets<T>(name)); }
        /// <summary>
        /// Empty even when the file lists prefabs, where Unity returns every asset in the bundle.
        /// </summary>
        public Object[] LoadAllAssets() { return new Object[0]; }
        public T[] LoadAllAssets<T>() where T : Object { return new T[0]; }
        public Object[] LoadAllAssets(Type type) { return new Object[0]; }
        public AssetBundleRequest LoadAllAssetsAsync() { return new AssetBundleRequest(null, new Object[0]); }
        public AssetBundleRequest LoadAllAssetsAsync<T>() { return new AssetBundleRequest(null, new Object[0]); }
        /// <summary>
        /// The bundle only leaves the loaded list and the flag is ignored, where Unity, given true,
        /// also destroys the objects loaded from the bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { loaded.Remove(this); }
    }
}
