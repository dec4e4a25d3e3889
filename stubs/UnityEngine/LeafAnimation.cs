// Stands in for UnityEngine.Animator and RuntimeAnimatorController (headless: parameters and the last state played are kept, nothing animates).
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        // stand-in only: the state named by the last Play, for tests
        public string playedState { get; private set; }

        public void Play(string stateName) { playedState = stateName; }
        public void SetBool(string name, bool value) { m_Bools[name] = value; }
        public bool GetBool(string name) => m_Bools.TryGetValue(name, out bool value) && value;
    }
}
