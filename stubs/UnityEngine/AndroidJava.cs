// Stand-in for the Unity engine: AndroidJavaObject and AndroidJavaClass reach no Java side here; they record each call
// ("method(arg,arg)") and answer with empty values; a field is another recording object. The store's Unity_Pay is answered
// as its SDK answers, by a message to the game's "PluginAgent" object in the next frame, and always unpaid: OnPayFail.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly Dictionary<string, AndroidJavaObject> fields = new Dictionary<string, AndroidJavaObject>();
        public readonly string className;
        public readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + string.Join(",", args) + ")");
            if (methodName == "Unity_Pay") UnitySendMessage("PluginAgent", "OnPayFail", "unpaid");
        }
        static void UnitySendMessage(string objectName, string methodName, string message)
        {
            EngineLoop.nativeMessages.Add(() =>
            {
                GameObject go = GameObject.Find(objectName);
                if (go != null) go.SendMessage(methodName, message);
            });
        }
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(methodName) : default(T);
        }
        public T Get<T>(string fieldName)
        {
            AndroidJavaObject field;
            if (!fields.TryGetValue(fieldName, out field)) fields[fieldName] = field = new AndroidJavaObject(fieldName);
            return (T)(object)field;
        }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }
        public T GetStatic<T>(string fieldName) { return Get<T>(fieldName); }
    }
}
