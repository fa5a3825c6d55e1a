// Stand-in for the Unity engine: calls a script's messages (Awake, Update, OnDestroy...) by name, as
// the engine finds them: any instance method of that name, public or not, declared on the class or
// a base class.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            lock (cache)
            {
                if (cache.TryGetValue((type, name, parameters), out var found)) return found;
                for (Type t = type; t != null && found == null; t = t.BaseType)
                    foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == parameters) { found = m; break; }
                cache[(type, name, parameters)] = found;
                return found;
            }
        }

        internal static bool Has(object target, string name) { return Find(target.GetType(), name, 0) != null; }

        // Calls the message; an exception is logged, as the engine does, and does not stop the caller.
        internal static bool Send(object target, string name, object value = null)
        {
            MethodInfo m = (value != null ? Find(target.GetType(), name, 1) : null) ?? Find(target.GetType(), name, 0);
            if (m == null) return false;
            try
            {
                object result = Invoke(m, target, value);
                if (result is System.Collections.IEnumerator routine && target is MonoBehaviour mb && mb.gameObject.activeInHierarchy)
                    EngineLoop.StartCoroutine(mb, routine, name);
            }
            catch (Exception e)
            {
                Debug.LogException(e, target as Object);
            }
            return true;
        }

        // Calls the method and gives its result; exceptions go to the caller.
        internal static object Call(object target, string name, object value)
        {
            MethodInfo m = (value != null ? Find(target.GetType(), name, 1) : null) ?? Find(target.GetType(), name, 0);
            return m == null ? null : Invoke(m, target, value);
        }

        static object Invoke(MethodInfo m, object target, object value)
        {
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
