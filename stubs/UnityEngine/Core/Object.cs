// Stand-in for the Unity engine: Object, the base of everything the engine holds. A destroyed
// object compares equal to null. Instantiate clones a GameObject with its whole tree and
// components: fields are copied as the engine serializes them (public or [SerializeField], not
// [NonSerialized]; in this stand-in's own types every field not marked [NonSerialized]), references
// to objects inside the cloned tree point at their clones, [Serializable] classes, arrays and
// lists are copied deeply, everything else starts as the class's constructor leaves it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        HideInInspector = 2,
        DontSaveInEditor = 4,
        NotEditable = 8,
        DontSaveInBuild = 16,
        DontUnloadUnusedAsset = 32,
        DontSave = 52,
        HideAndDontSave = 61
    }

    public class Object
    {
        static int nextInstanceId;

        [NonSerialized] readonly int instanceId = ++nextInstanceId;
        [NonSerialized] string m_Name;
        [NonSerialized] internal bool destroyed;
        // Set while its OnDisable and OnDestroy run: it is no longer found.
        [NonSerialized] internal bool destroying;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }
        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return instanceId; }

        public override int GetHashCode() { return instanceId; }
        public override bool Equals(object other)
        {
            if (other is Object o) return this == o;
            return other == null && destroyed;
        }
        public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        // Destruction is carried out at the end of the current frame (or after t seconds).
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) EngineLoop.ScheduleDestroy(obj, t); }
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) EngineLoop.DestroyNow(obj); }
        /// <summary>
        /// The flag is ignored, and the object is destroyed at once. Unity refuses to destroy an
        /// asset unless this flag is true, but this stub has no assets.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // For an object below the root, this moves the whole root tree. Unity instead warns
            // that the call only works for root objects and does not keep a child object alive.
            if (go != null) go.transform.root.gameObject.MoveToScene(SceneManagement.SceneManager.DontDestroyOnLoadScene);
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in EngineLoop.gameObjects.ToArray())
            {
                if (go.destroyed || go.destroying || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (var c in go.components)
                    if (type.IsInstanceOfType(c) && !c.destroying && (!(c is Behaviour b) || b.enabled)) found.Add(c);
            }
            return found.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

        public static Object Instantiate(Object original) { return Clone(original, null, false, null); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Clone(original, parent, instantiateInWorldSpace, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, true, Tuple.Create(position, rotation)); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, true, Tuple.Create(position, rotation)); }

        static Object Clone(Object original, Transform parent, bool worldPositionStays, Tuple<Vector3, Quaternion> placement)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject sourceRoot = original as GameObject ?? (original as Component)?.gameObject;
            if (sourceRoot == null)
            {
                // This is a plain memberwise copy, so arrays, lists and class instances are shared
                // with the original. Unity copies the object's serialized data deeply instead.
                var copy = (Object)original.MemberwiseClone();
                copy.SetCloneId();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<Object, Object>();
            GameObject cloneRoot = CloneTree(sourceRoot, map);
            cloneRoot.name = sourceRoot.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, map);

            Transform t = cloneRoot.transform;
            if (parent != null) t.SetParentSilently(parent, worldPositionStays);
            if (placement != null) { t.position = placement.Item1; t.rotation = placement.Item2; }
            EngineLoop.RefreshActivation(cloneRoot);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source, map);
            foreach (Transform child in source.transform)
            {
                GameObject childClone = CloneTree(child.gameObject, map);
                childClone.transform.SetParentSilently(clone.transform, false);
            }
            return clone;
        }

        void SetCloneId()
        {
            typeof(Object).GetField("instanceId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, ++nextInstanceId);
        }

        static readonly Dictionary<Type, FieldInfo[]> serializedFields = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] SerializedFields(Type type)
        {
            lock (serializedFields)
            {
                if (serializedFields.TryGetValue(type, out var fields)) return fields;
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    bool ownType = t.Assembly == typeof(Object).Assembly;
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsNotSerialized || f.IsInitOnly && !ownType) continue;
                        if (ownType || f.IsPublic || f.IsDefined(typeof(SerializeField), false)) list.Add(f);
                    }
                }
                fields = list.ToArray();
                serializedFields[type] = fields;
                return fields;
            }
        }

        internal static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(source.GetType()))
            {
                object value = f.GetValue(source);
                if (!CopyValue(f.FieldType, value, map, out object copied)) continue;
                f.SetValue(target, copied);
            }
        }

        // Gives the copy of a serialized value, or false for a value that is not serialized.
        static bool CopyValue(Type type, object value, Dictionary<Object, Object> map, out object copy)
        {
            copy = value;
            // A null reference stays null in the clone. When Unity copies, it gives a null field
            // of a [Serializable] class type a new default instance.
            if (value == null || type.IsPrimitive || type.IsEnum || value is string) return true;
            if (value is Object o) { if (map.TryGetValue(o, out var mapped)) copy = mapped; return true; }
            if (value is Delegate) return false;
            if (type.IsArray)
            {
                var array = (Array)value;
                var copyArray = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    CopyValue(type.GetElementType(), array.GetValue(i), map, out object element);
                    copyArray.SetValue(element, i);
                }
                copy = copyArray;
                return true;
            }
            Type valueType = value.GetType();
            if (valueType.IsGenericType && valueType.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(valueType);
                Type element = valueType.GetGenericArguments()[0];
                foreach (var item in (IList)value)
                {
                    CopyValue(element, item, map, out object copiedItem);
                    list.Add(copiedItem);
                }
                copy = list;
                return true;
            }
            // Any struct is copied whole, with all its fields, whether or not it is
            // [Serializable]. Unity copies only serializable struct types, and only their
            // serialized fields.
            if (valueType.IsValueType) return true;
            // Collections other than lists (dictionaries, sets) are not serialized: the clone keeps its own.
            if (valueType.Namespace != null && valueType.Namespace.StartsWith("System")) return false;
            if (!valueType.IsSerializable && valueType.Assembly != typeof(Object).Assembly) return false;
            if (valueType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return true;
            copy = Activator.CreateInstance(valueType, true);
            CopyFields(value, copy, map);
            return true;
        }
    }
}
