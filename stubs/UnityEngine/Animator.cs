// Stand-in for the Unity engine's Animator and StateMachineBehaviour. No clips are played: the
// host declares each animator's states, each with its behaviours, an optional length and next
// state, and optional events (a method called on the object's scripts at a time into the state).
// Setting a trigger, or a bool to true, named like a state enters that state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Behaviours always get this empty value here, so there is no hash or normalized time, unlike
    /// Unity's filled-in state info.
    /// </summary>
    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        internal StateMachineBehaviour Copy() { return (StateMachineBehaviour)MemberwiseClone(); }
    }

    public class Animator : Behaviour
    {
        public class State
        {
            public string name, next;
            public float length;
            public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
            public List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();
            public State Event(float time, string method) { events.Add(new KeyValuePair<float, string>(time, method)); return this; }
        }

        List<State> states = new List<State>();
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        State current, pending;
        float stateTime;
        int eventsFired;

        // The first state declared is the one the animator starts in.
        public State AddState(string name, float length = 0, string next = null, params StateMachineBehaviour[] behaviours)
        {
            var s = new State { name = name, length = length, next = next, behaviours = behaviours.ToList() };
            states.Add(s);
            return s;
        }
        public string CurrentState { get { return (pending ?? current)?.name; } }

        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            parameters[name] = value;
            if (value && !was) Enter(name);
        }
        /// <summary>
        /// Integers are only stored in this stub and switch no state, unlike Unity, where
        /// transition conditions on them can change states.
        /// </summary>
        public void SetInteger(string name, int value) { parameters[name] = value; }
        /// <summary>
        /// A trigger named like a state enters that state whatever the current one is. Any other
        /// trigger is stored and never reset. Unity instead follows the controller's transitions
        /// and clears a trigger once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) { if (!Enter(name)) parameters[name] = true; }
        public T GetBehaviour<T>() where T : StateMachineBehaviour
        {
            return states.SelectMany(s => s.behaviours).OfType<T>().FirstOrDefault();
        }

        bool Enter(string name)
        {
            State s = states.FirstOrDefault(x => x.name == name);
            if (s != null) pending = s;
            return s != null;
        }

        // Turning on restarts the animator in its first state with its parameters cleared.
        void OnEnable()
        {
            parameters.Clear();
            current = null;
            pending = states.FirstOrDefault();
        }

        internal void Tick(float deltaTime)
        {
            if (pending != null) { Switch(pending); return; }
            if (current == null) return;
            stateTime += deltaTime;
            State at = current;
            foreach (StateMachineBehaviour b in at.behaviours.ToArray()) Guard(() => b.OnStateUpdate(this, default(AnimatorStateInfo), 0));
            for (; eventsFired < at.events.Count && at.events[eventsFired].Key <= stateTime && current == at; eventsFired++)
                foreach (MonoBehaviour m in GetComponents<MonoBehaviour>()) if (m.live) Engine.Call(m, at.events[eventsFired].Value);
            if (current == at && pending == null && at.length > 0 && stateTime >= at.length && at.next != null) Enter(at.next);
        }

        void Switch(State s)
        {
            State old = current;
            pending = null;
            if (old != null) foreach (StateMachineBehaviour b in old.behaviours) Guard(() => b.OnStateExit(this, default(AnimatorStateInfo), 0));
            current = s;
            stateTime = 0;
            eventsFired = 0;
            foreach (StateMachineBehaviour b in s.behaviours) Guard(() => b.OnStateEnter(this, default(AnimatorStateInfo), 0));
        }

        void Guard(System.Action call)
        {
            try { call(); }
            catch (System.Exception e)
            {
                Engine.Errors.Add(e);
                Engine.Log.WriteLine("Exception in a state behaviour of " + name + ": " + e);
            }
        }

        internal void CopyStates(Animator source)
        {
            states = source.states.Select(s => new State
            {
                name = s.name, length = s.length, next = s.next, events = s.events.ToList(),
                behaviours = s.behaviours.Select(b => b.Copy()).ToList()
            }).ToList();
        }
    }
}
