// Stand-in for the Unity engine (not the engine): MonoBehaviour, coroutines, Invoke.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double wake;
        internal int frame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.Live)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this };
            c.stack.Push(routine);
            Engine.coroutines.Add(c);
            // An exception thrown in the first step reaches the caller here, whereas Unity logs it
            // and lets the caller continue.
            Engine.Step(c);
            return c;
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.timeD + time));
    }
}
