// Stands in for UnityEngine.AndroidJavaObject and AndroidJavaClass: off Android, as in Unity, making one throws.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal AndroidJavaObject() { }
        internal static Exception OffAndroid(string className) => new Exception("JNI: " + className + " is only available on Android");

        public void Call(string methodName, params object[] args) { }
        /// <summary>
        /// Calls nothing and returns default, unlike Unity, which invokes the Java method.
        /// </summary>
        public T Call<T>(string methodName, params object[] args) => default;
        public T GetStatic<T>(string fieldName) => default;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { throw OffAndroid(className); }
    }
}
