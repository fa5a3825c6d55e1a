// Stand-in for the Unity engine: the bridge to Java on Android. No Java runs here: an object keeps
// the fields set on it (Set, SetStatic per class name) and gives them back; a call does nothing
// and answers the default value of its type.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        static readonly Dictionary<string, Dictionary<string, object>> statics = new Dictionary<string, Dictionary<string, object>>();
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        Dictionary<string, object> Statics
        {
            get
            {
                lock (statics)
                {
                    if (!statics.TryGetValue(className, out var s)) statics[className] = s = new Dictionary<string, object>();
                    return s;
                }
            }
        }

        public void Call(string methodName, params object[] args) { }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
        public void CallStatic(string methodName, params object[] args) { }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
        public FieldType Get<FieldType>(string fieldName) { return fields.TryGetValue(fieldName, out var v) ? (FieldType)v : default(FieldType); }
        public void Set<FieldType>(string fieldName, FieldType val) { fields[fieldName] = val; }
        public FieldType GetStatic<FieldType>(string fieldName) { return Statics.TryGetValue(fieldName, out var v) ? (FieldType)v : default(FieldType); }
        public void SetStatic<FieldType>(string fieldName, FieldType val) { Statics[fieldName] = val; }
        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public IntPtr GetRawClass() { return IntPtr.Zero; }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
        public virtual AndroidJavaObject Invoke(string methodName, object[] args) { return null; }
    }
}
