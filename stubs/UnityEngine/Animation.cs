// Stands in for Unity's animation: Animator with its parameters and a flat state machine,
// StateMachineBehaviour, AnimatorStateInfo and the legacy Animation component. Nothing is posed:
// the view names the states (AddState); a state is entered when the bool of its name turns true
// or the trigger of its name is set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        /// <summary>
        /// Compares with the state's name only; Unity's IsName also matches the full path with the
        /// layer name in front.
        /// </summary>
        public bool IsName(string name)
        {
            return state == name;
        }
    }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        internal StateMachineBehaviour Copy()
        {
            return (StateMachineBehaviour)MemberwiseClone();
        }
    }

    public sealed class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        HashSet<string> triggers = new HashSet<string>();
        List<KeyValuePair<string, StateMachineBehaviour[]>> states = new List<KeyValuePair<string, StateMachineBehaviour[]>>();
        List<string> pending = new List<string>();
        int current = -1;

        /// <summary>Engine-only: adds a state; the first one added is the entry state, entered at the first update.</summary>
        public void AddState(string name, params StateMachineBehaviour[] behaviours)
        {
            states.Add(new KeyValuePair<string, StateMachineBehaviour[]>(name, behaviours));
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // layerIndex is ignored, as there is one flat state list; Unity reads the state of the
            // layer asked for.
            return new AnimatorStateInfo(current >= 0 ? states[current].Key : null);
        }

        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            parameters[name] = value;
            if (value && !was)
            {
                Request(name);
            }
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out object v) && v is bool b && b;
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public float GetFloat(string name)
        {
            return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Request(name);
        }

        void Request(string name)
        {
            if (current >= 0 && isActiveAndEnabled)
            {
                Enter(name);
            }
            else if (!pending.Contains(name))
            {
                pending.Add(name);
            }
        }

        /// <summary>
        /// Switches at once with no blend, unlike Unity, whose transitions last the duration set on
        /// them in the controller.
        /// </summary>
        void Enter(string name)
        {
            int next = states.FindIndex(s => s.Key == name);
            if (next < 0 || next == current)
            {
                return;
            }
            triggers.Remove(name);
            if (current >= 0)
            {
                foreach (StateMachineBehaviour b in states[current].Value)
                {
                    b.OnStateExit(this, new AnimatorStateInfo(states[current].Key), 0);
                }
            }
            current = next;
            foreach (StateMachineBehaviour b in states[next].Value)
            {
                b.OnStateEnter(this, new AnimatorStateInfo(name), 0);
            }
        }

        internal override void EngineUpdate()
        {
            if (current < 0 && states.Count > 0)
            {
                current = 0;
                foreach (StateMachineBehaviour b in states[0].Value)
                {
                    b.OnStateEnter(this, new AnimatorStateInfo(states[0].Key), 0);
                }
            }
            if (current < 0)
            {
                return;
            }
            string[] waiting = pending.ToArray();
            pending.Clear();
            foreach (string name in waiting)
            {
                if (GetBool(name) || triggers.Contains(name))
                {
                    Enter(name);
                }
            }
        }

        internal override void EngineCloned(Func<object, object> remap)
        {
            parameters = new Dictionary<string, object>(parameters);
            triggers = new HashSet<string>(triggers);
            pending = new List<string>(pending);
            states = states.ConvertAll(s => new KeyValuePair<string, StateMachineBehaviour[]>(s.Key, Array.ConvertAll(s.Value, b => b.Copy())));
            current = -1;
        }
    }

    /// <summary>
    /// Has no members, where Unity's legacy Animation component plays and blends clips.
    /// </summary>
    public sealed class Animation : Behaviour
    {
    }
}
