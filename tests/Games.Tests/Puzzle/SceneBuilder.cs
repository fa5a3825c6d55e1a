using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Games.Tests.Puzzle
{
    // Builds what a scene file and its prefabs would hold, since neither exists here: a behaviour
    // on an inactive root with every serialized reference filled, then activated, so that Awake
    // runs with its fields set as after a scene load. A referenced behaviour of the game stands
    // once in the scene (one StageManager for every field naming one); a field named *prefab* gets
    // its own template under an inactive root, as an asset would be; an array of entries keyed by
    // an enum gets one entry per value. Children named in Layout are made before the fields fill.
    public class SceneBuilder
    {
        readonly Dictionary<Type, Component> shared = new Dictionary<Type, Component>();
        readonly Dictionary<Type, Type[]> layout = new Dictionary<Type, Type[]>();
        readonly GameObject prefabs = new GameObject("Prefabs");
        public int ArrayLength = 5;

        public SceneBuilder()
        {
            prefabs.SetActive(false);
        }

        // Children that the scene holds under a behaviour of this type (the sub-states of a state).
        public SceneBuilder Layout<T>(params Type[] children)
        {
            layout[typeof(T)] = children;
            return this;
        }

        public T Build<T>() where T : Component
        {
            var root = new GameObject(typeof(T).Name);
            root.SetActive(false);
            var component = (T)Add(root, typeof(T));
            root.SetActive(true);
            return component;
        }

        public T Get<T>() where T : Component
        {
            return shared.TryGetValue(typeof(T), out var c) ? (T)c : null;
        }

        int depth;

        Component Add(GameObject go, Type type)
        {
            var component = go.GetComponent(type) ?? go.AddComponent(type);
            if (depth > 12)
            {
                return component;
            }
            depth++;
            if (IsGame(type) && !shared.ContainsKey(type) && go.transform.root != prefabs.transform)
            {
                shared[type] = component;
            }
            if (layout.TryGetValue(type, out var children))
            {
                foreach (var child in children)
                {
                    Add(Child(go, child.Name), child);
                }
            }
            Fill(component);
            depth--;
            return component;
        }

        static bool IsGame(Type type)
        {
            return type.Assembly.GetName().Name == "Assembly-CSharp";
        }

        static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        public void Fill(object target)
        {
            var go = (target as Component)?.gameObject;
            for (var type = target.GetType(); type != null && IsGame(type); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
                    if (!serialized || field.IsDefined(typeof(NonSerializedAttribute), false) || field.IsInitOnly)
                    {
                        continue;
                    }
                    var current = field.GetValue(target);
                    if (current != null && !(current is Array a && a.Length == 0) && !(current is IList l && l.Count == 0 && !IsAsset(ElementType(field.FieldType))))
                    {
                        if (!(current is Object o) || o != null)
                        {
                            continue;
                        }
                    }
                    var value = Make(field.FieldType, field.Name, go);
                    if (value != null)
                    {
                        field.SetValue(target, value);
                    }
                }
            }
        }

        static Type ElementType(Type type)
        {
            if (type.IsArray) return type.GetElementType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return type.GetGenericArguments()[0];
            return null;
        }

        static bool IsAsset(Type type)
        {
            return type != null && (typeof(Object).IsAssignableFrom(type) || type.IsDefined(typeof(SerializableAttribute), false) && !type.IsPrimitive && !type.IsEnum && type != typeof(string));
        }

        object Make(Type type, string name, GameObject owner)
        {
            var element = ElementType(type);
            if (element != null)
            {
                if (!IsAsset(element)) return null;
                var items = MakeMany(element, name, owner);
                if (type.IsArray)
                {
                    var array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                    return array;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in items) list.Add(item);
                return list;
            }
            return MakeOne(type, name, owner, null);
        }

        List<object> MakeMany(Type element, string name, GameObject owner)
        {
            var key = typeof(Object).IsAssignableFrom(element) ? null
                : element.GetFields().FirstOrDefault(f => f.FieldType.IsEnum);
            var items = new List<object>();
            if (key == null)
            {
                for (int i = 0; i < ArrayLength; i++) items.Add(MakeOne(element, name + i, owner, null));
                return items;
            }
            foreach (var value in Enum.GetValues(key.FieldType))
            {
                items.Add(MakeOne(element, name + value, owner, Tuple.Create(key, value)));
            }
            return items;
        }

        object MakeOne(Type type, string name, GameObject owner, Tuple<FieldInfo, object> key)
        {
            if (type == typeof(Sprite)) return Sprite.Create(new Texture2D(2, 2), new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f));
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(2, 2);
            if (type == typeof(Material)) return new Material(Shader.Find("Default"));
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return ScriptableObject.CreateInstance(type);
            bool prefab = name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
            if (type == typeof(GameObject))
            {
                return Child(prefab ? prefabs : owner ?? prefabs, name);
            }
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                if (!prefab && IsGame(type) && shared.TryGetValue(type, out var existing)) return existing;
                if (typeof(Transform).IsAssignableFrom(type)) return Child(prefab ? prefabs : owner ?? prefabs, name).transform;
                return Add(Child(prefab ? prefabs : owner ?? prefabs, name), type);
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsEnum && !type.IsPrimitive && type != typeof(string))
            {
                var entry = Activator.CreateInstance(type);
                if (key != null) key.Item1.SetValue(entry, key.Item2);
                foreach (var field in type.GetFields())
                {
                    if (key != null && field == key.Item1) continue;
                    if (typeof(Object).IsAssignableFrom(field.FieldType) || ElementType(field.FieldType) != null && IsAsset(ElementType(field.FieldType)))
                    {
                        field.SetValue(entry, Make(field.FieldType, name + field.Name, owner));
                    }
                }
                return entry;
            }
            return null;
        }
    }
}
