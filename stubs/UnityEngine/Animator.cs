// Stand-in for Unity's Animator (not Unity's code): keeps the state played and the parameters set; nothing animates.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1;

        /// <summary>The state last passed to Play (null until one is played).</summary>
        public string CurrentState { get; private set; }
        public Dictionary<string, bool> Bools { get; } = new Dictionary<string, bool>();
        /// <summary>Every trigger set, in order.</summary>
        public List<string> Triggers { get; } = new List<string>();

        public void Play(string stateName) => CurrentState = stateName;
        public void SetBool(string name, bool value) => Bools[name] = value;
        public void SetTrigger(string name) => Triggers.Add(name);
    }
}
