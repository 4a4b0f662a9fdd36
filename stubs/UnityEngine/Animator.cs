// Stand-in for Unity's Animator: the controller is data the host gives (a state per trigger, with its
// clip's name, length, events and StateMachineBehaviours, and an optional entry state played each time
// the object is enabled). Clip events send their method names to the animator's own object.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimatorState
    {
        public string name;
        public string clip;
        public float length;
        public (float time, string function)[] events = new (float, string)[0];
        public StateMachineBehaviour[] behaviours = new StateMachineBehaviour[0];
        public Action curves;
    }

    public class RuntimeAnimatorController : Object
    {
        public string entry;
        public AnimatorState[] states;
    }

    public class AnimatorControllerParameter
    {
        public string name;
    }

    public struct AnimatorStateInfo { }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
    }

    public class AnimationClip : Object { }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        List<string> triggers = new List<string>();
        AnimatorState state;
        float time;
        int nextEvent;
        bool playing;

        public AnimatorControllerParameter[] parameters => runtimeAnimatorController.states
            .Where(s => s.name != runtimeAnimatorController.entry)
            .Select(s => new AnimatorControllerParameter { name = s.name }).ToArray();

        public void SetTrigger(string name)
        {
            // A trigger that is not among the parameters is dropped silently in this stub, while
            // Unity logs a warning that the parameter does not exist.
            if (parameters.Any(p => p.name == name) && !triggers.Contains(name))
                triggers.Add(name);
        }

        public void ResetTrigger(string name) => triggers.Remove(name);

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => state == null
            ? new AnimatorClipInfo[0]
            : new[] { new AnimatorClipInfo { clip = new AnimationClip { name = state.clip ?? state.name } } };

        public void Update(float deltaTime)
        {
            while (triggers.Count > 0)
            {
                var trigger = triggers[0];
                triggers.RemoveAt(0);
                Enter(trigger);
            }
            var current = state;
            if (!playing)
                return;
            time += deltaTime;
            while (nextEvent < current.events.Length && current.events[nextEvent].time <= time)
            {
                var function = current.events[nextEvent++].function;
                // An event that no component on the object takes throws here and stops the frame,
                // while Unity logs an error and keeps playing.
                if (!gameObject.Send(function))
                    throw new MissingMethodException(gameObject.name, function);
                if (state != current)
                    return;
            }
            if (time >= current.length)
                Exit();
        }

        void Enter(string name)
        {
            Exit();
            state = runtimeAnimatorController.states.First(s => s.name == name);
            time = 0;
            nextEvent = 0;
            playing = true;
            state.curves?.Invoke();
            foreach (var behaviour in state.behaviours)
                behaviour.OnStateEnter(this, default, 0);
        }

        void Exit()
        {
            if (!playing)
                return;
            playing = false;
            foreach (var behaviour in state.behaviours)
                behaviour.OnStateExit(this, default, 0);
        }

        internal override void OnActiveChanged(bool active)
        {
            triggers = new List<string>();
            state = null;
            playing = false;
            if (active && runtimeAnimatorController?.entry != null)
                Enter(runtimeAnimatorController.entry);
        }
    }
}
