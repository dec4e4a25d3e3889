// Stands in for UnityEngine.Events: UnityAction delegates and UnityEvent, with runtime listeners and the persistent
// calls that a prefab's Inspector linked (target, method, optional object argument), which Instantiate copies.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal readonly List<(Object target, string method, Object argument)> m_PersistentCalls = new List<(Object, string, Object)>();

        /// <summary>Stand-in only, the Inspector's part: links target's method, called with the argument when one is given.</summary>
        public void AddPersistentListener(Object target, string method, Object argument = null) => m_PersistentCalls.Add((target, method, argument));

        // persistent calls run before the runtime listeners, and not while their target is destroyed, as Unity does
        protected void InvokePersistent()
        {
            foreach (var (target, method, argument) in m_PersistentCalls.ToArray())
            {
                if (target == null) continue;
                MethodInfo m = Engine.FindMethod(target.GetType(), method, argument);
                m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { argument }, null);
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> m_Calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => m_Calls.Add(call);
        public void Invoke() { InvokePersistent(); foreach (var c in m_Calls.ToArray()) c(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => m_Calls.Add(call);
        public void Invoke(T0 arg0) { InvokePersistent(); foreach (var c in m_Calls.ToArray()) c(arg0); }
    }
}
