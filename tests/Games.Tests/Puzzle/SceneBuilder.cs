using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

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
        readonly HashSet<Type> apart = new HashSet<Type>();
        readonly Dictionary<Type, Type[]> layout = new Dictionary<Type, Type[]>();
        readonly List<Tuple<Type, Type>> companions = new List<Tuple<Type, Type>>();
        readonly List<Tuple<Func<string, bool>, Type, bool>> prefabComponents = new List<Tuple<Func<string, bool>, Type, bool>>();
        readonly Dictionary<string, Type> prefabChildren = new Dictionary<string, Type>();
        Func<Type, object, string, Type> concrete = (type, key, name) => null;
        GameObject prefabs = new GameObject("Prefabs");
        GameObject root;
        public int ArrayLength = 5;
        readonly Dictionary<string, int> lengths = new Dictionary<string, int>();

        // The number of entries that an array field of this name holds (ArrayLength otherwise).
        public SceneBuilder Length(string field, int length)
        {
            lengths[field] = length;
            return this;
        }

        public SceneBuilder()
        {
            prefabs.SetActive(false);
        }

        // A behaviour of the game that each field gets one of its own of (a screen's buttons).
        public SceneBuilder Apart<T>()
        {
            apart.Add(typeof(T));
            return this;
        }

        // Children that the scene holds under a behaviour of this type (the sub-states of a state).
        public SceneBuilder Layout<T>(params Type[] children)
        {
            layout[typeof(T)] = children;
            return this;
        }

        // A component that the scene keeps beside each behaviour of this type (a camera's script on
        // the camera).
        public SceneBuilder Beside<T, TCompanion>()
        {
            companions.Add(Tuple.Create(typeof(T), typeof(TCompanion)));
            return this;
        }

        // The behaviour on the object (a prefab or one in the scene) that a GameObject field of this
        // name holds (onChild: on its one child).
        public SceneBuilder Carrying<T>(string field, bool onChild = false)
        {
            return Carrying<T>(name => name == field, onChild);
        }

        public SceneBuilder Carrying<T>(Func<string, bool> field, bool onChild = false)
        {
            prefabComponents.Add(Tuple.Create(field, typeof(T), onChild));
            return this;
        }

        // The class that a field of a behaviour's base type holds, by the entry's key (null
        // outside a keyed array) and the field's name.
        public SceneBuilder Concrete(Func<Type, object, string, Type> choose)
        {
            concrete = choose;
            return this;
        }

        // A behaviour on the one child of the prefab that a field of this name holds.
        public SceneBuilder PrefabChild<T>(string field)
        {
            prefabChildren[field] = typeof(T);
            return this;
        }

        public T Build<T>() where T : Component
        {
            // Built again once a scene load has taken the last build away.
            foreach (var gone in shared.Where(s => s.Value == null).Select(s => s.Key).ToList()) shared.Remove(gone);
            if (prefabs == null)
            {
                prefabs = new GameObject("Prefabs");
                prefabs.SetActive(false);
            }
            root = new GameObject(typeof(T).Name, typeof(RectTransform));
            root.SetActive(false);
            var component = (T)Add(root, typeof(T));
            root.SetActive(true);
            return component;
        }

        // A behaviour put under parent at run time (an object the game loads and places there).
        public T Place<T>(Transform parent) where T : Component
        {
            return (T)Add(Child(parent.gameObject, typeof(T).Name), typeof(T));
        }

        public T Get<T>() where T : Component
        {
            return shared.TryGetValue(typeof(T), out var c) ? (T)c : null;
        }

        int depth;

        Component Add(GameObject go, Type type)
        {
            var besides = companions.Where(c => c.Item1 == type && go.GetComponent(c.Item2) == null).Select(c => go.AddComponent(c.Item2)).ToList();
            var component = go.GetComponent(type) ?? go.AddComponent(type);
            if (component is UnityEngine.UI.Selectable selectable && selectable.targetGraphic == null)
            {
                selectable.targetGraphic = go.GetComponent<UnityEngine.UI.Graphic>() ?? go.AddComponent<UnityEngine.UI.Image>();
            }
            if (component is UnityEngine.UI.ScrollRect scroll && scroll.content == null)
            {
                var content = Child(go, "content");
                content.SetActive(true);
                scroll.content = (RectTransform)content.transform;
                var viewport = Child(go, "viewport");
                viewport.SetActive(true);
                scroll.viewport = (RectTransform)viewport.transform;
            }
            if (depth > 40)
            {
                go.SetActive(true);
                return component;
            }
            depth++;
            if (IsGame(type) && !apart.Contains(type) && !shared.ContainsKey(type) && go.transform.root != prefabs.transform)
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
            besides.ForEach(b => Fill(b));
            depth--;
            go.SetActive(true);
            return component;
        }

        static bool IsState(GameObject go)
        {
            return go.GetComponents<Component>().Any(c =>
            {
                for (var t = c.GetType(); t != null; t = t.BaseType) if (t.Name == "StateMachine") return true;
                return false;
            });
        }

        static bool IsGame(Type type)
        {
            return type.Assembly.GetName().Name == "Assembly-CSharp";
        }

        // Made inactive, so that its behaviours wake only once their fields are filled.
        static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.SetActive(false);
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
                    var name = field.Name.Replace("<", "").Replace(">k__BackingField", "");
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
                    var value = Make(field.FieldType, name, go);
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
                int length = lengths.TryGetValue(name, out var n) ? n : ArrayLength;
                for (int i = 0; i < length; i++) items.Add(MakeOne(element, name + i, owner, null));
                return items;
            }
            foreach (var value in Enum.GetValues(key.FieldType))
            {
                for (int i = 0; i < 3; i++) items.Add(MakeOne(element, name + value + i, owner, Tuple.Create(key, value)));
            }
            return items;
        }

        object MakeOne(Type type, string name, GameObject owner, Tuple<FieldInfo, object> key)
        {
            if (type == typeof(Sprite)) return Sprite.Create(new Texture2D(2, 2), new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f));
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(2, 2);
            if (type == typeof(RenderTexture)) return new RenderTexture(2, 2, 0);
            if (type == typeof(Material)) return new Material(Shader.Find("Default"));
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                var asset = ScriptableObject.CreateInstance(type);
                Fill(asset);
                return asset;
            }
            bool prefab = name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0 || name.EndsWith("Org");
            if (type == typeof(GameObject))
            {
                var behaviour = prefabComponents.FirstOrDefault(p => p.Item1(name));
                if (behaviour != null)
                {
                    var place = prefab ? prefabs : owner ?? prefabs;
                    if (!behaviour.Item3) return Add(Child(place, name), behaviour.Item2).gameObject;
                    var root = Child(place, name);
                    Add(Child(root, behaviour.Item2.Name), behaviour.Item2);
                    root.SetActive(true);
                    return root;
                }
                var child = Child(prefab ? prefabs : owner ?? prefabs, name);
                child.SetActive(true);
                return child;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                type = concrete(type, key?.Item2, name) ?? type;
            }
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                if (!prefab && IsGame(type) && shared.TryGetValue(type, out var existing)) return existing;
                if (prefabChildren.TryGetValue(name, out var childType))
                {
                    var template = Child(prefabs, name);
                    Add(Child(template, childType.Name), childType);
                    return Add(template, type);
                }
                // A reference to a component that the object itself carries (set beside it) is to it.
                if (owner != null && !prefab && !typeof(Transform).IsAssignableFrom(type) && owner.GetComponent(type) != null)
                {
                    return owner.GetComponent(type);
                }
                // An animation sends its clips' events to its own object, so it sits on the object of
                // the behaviour that receives them.
                if ((type == typeof(Animation) || type == typeof(Animator)) && owner != null && !prefab)
                {
                    return owner.GetComponent(type) ?? owner.AddComponent(type);
                }
                // A state's object is active only while it runs, so what a state refers to stands
                // beside the states, at the scene's root.
                var parent = prefab ? prefabs : owner != null && IsState(owner) && root != null ? root : owner ?? prefabs;
                if (typeof(Transform).IsAssignableFrom(type))
                {
                    var child = Child(parent, name);
                    child.SetActive(true);
                    return child.transform;
                }
                return Add(Child(parent, name), type);
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsEnum && !type.IsPrimitive && type != typeof(string))
            {
                var entry = Activator.CreateInstance(type);
                if (key != null) key.Item1.SetValue(entry, key.Item2);
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                {
                    if (key != null && field == key.Item1) continue;
                    if (typeof(Object).IsAssignableFrom(field.FieldType) || ElementType(field.FieldType) != null && IsAsset(ElementType(field.FieldType)))
                    {
                        field.SetValue(entry, ElementType(field.FieldType) == null ? MakeOne(field.FieldType, name + field.Name, owner, key) : Make(field.FieldType, name + field.Name, owner));
                    }
                }
                return entry;
            }
            return null;
        }
    }
}
