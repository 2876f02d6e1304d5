// Stand-in for the Unity engine: MonoBehaviour with coroutines and Invoke, run by EngineLoop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.Start(this, routine, null); }
        /// <summary>
        /// A method that does not exist makes Call give null, and that null routine goes on to
        /// EngineLoop.Start; Unity logs that the coroutine could not be started.
        /// </summary>
        public Coroutine StartCoroutine(string methodName) { return EngineLoop.Start(this, (IEnumerator)Call(this, methodName), methodName); }
        public Coroutine StartCoroutine(string methodName, object value) { return EngineLoop.Start(this, (IEnumerator)Call(this, methodName, value), methodName); }
        public void StopCoroutine(string methodName) { EngineLoop.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineLoop.invokes.Add(new EngineLoop.Invocation { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
        }
        public void CancelInvoke() { EngineLoop.invokes.RemoveAll(i => i.owner == this); }
        public void CancelInvoke(string methodName) { EngineLoop.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int yieldFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds, until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public int priority { get; set; }
    }
}
