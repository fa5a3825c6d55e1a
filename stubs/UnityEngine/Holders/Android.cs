// Stand-in for the Unity engine: the bridge to Java on Android. No Java runs here: an object keeps
// the fields set on it (Set, SetStatic per class name) and gives them back; a call does nothing
// and answers the default value of its type, unless a plug-in's stand-in has put in a Java class of
// its own (JavaClasses: class name to its methods), which then answers the calls on that class and
// its objects. The player's activity (UnityPlayer.currentActivity) answers getPackageName with
// Application.identifier.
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

        /// <summary>Java classes stood in for: by class name, a function of method name and arguments.</summary>
        public static readonly Dictionary<string, Func<string, object[], object>> JavaClasses = new Dictionary<string, Func<string, object[], object>>
        {
            ["com.unity3d.player.UnityPlayerActivity"] = (method, args) => method == "getPackageName" ? Application.identifier : null,
        };

        static AndroidJavaObject()
        {
            statics["com.unity3d.player.UnityPlayer"] = new Dictionary<string, object> { ["currentActivity"] = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity") };
        }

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

        public void Call(string methodName, params object[] args) { CallJava(methodName, args); }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return CallJava(methodName, args) is ReturnType r ? r : default(ReturnType); }
        public void CallStatic(string methodName, params object[] args) { CallJava(methodName, args); }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return CallJava(methodName, args) is ReturnType r ? r : default(ReturnType); }
        object CallJava(string methodName, object[] args) { return JavaClasses.TryGetValue(className, out var methods) ? methods(methodName, args) : null; }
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
