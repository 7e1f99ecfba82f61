// Stand-in for the engine's coroutines and yield instructions (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    // Resumes in the first frame whose Time.time is at least the start time plus seconds.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    // Resumes after the frame's Update and coroutines, before destroyed objects go.
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    // A running coroutine; yielding it waits until it has finished.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object Wait;
        internal int WaitFrame;
        internal double ResumeAt;
        internal bool Done;
    }

    // Steps every coroutine; EngineHost.Frame drives the two resume phases.
    internal static class CoroutineRunner
    {
        private static readonly List<Coroutine> Active = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (!owner.Runs)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { Owner = owner };
            co.Stack.Push(routine);
            Active.Add(co);
            Step(co);
            return co;
        }

        internal static void StopAll(Component owner)
        {
            Active.FindAll(co => ReferenceEquals(co.Owner, owner)).ForEach(Finish);
        }

        internal static void Clear()
        {
            Active.ForEach(co => co.Done = true);
            Active.Clear();
        }

        private static void Finish(Coroutine co)
        {
            co.Done = true;
            Active.Remove(co);
        }

        // Runs co until its next yield; a yielded IEnumerator runs inside it at once.
        private static void Step(Coroutine co)
        {
            while (!co.Done)
            {
                IEnumerator top = co.Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(co);
                    return;
                }
                if (co.Done)
                {
                    return;
                }
                if (!more)
                {
                    co.Stack.Pop();
                    if (co.Stack.Count == 0)
                    {
                        Finish(co);
                    }
                    continue;
                }
                if (top.Current is IEnumerator)
                {
                    co.Stack.Push((IEnumerator)top.Current);
                    continue;
                }
                co.Wait = top.Current;
                co.WaitFrame = Time.frameCount;
                co.ResumeAt = co.Wait is WaitForSeconds ? Time.Now + ((WaitForSeconds)co.Wait).Seconds : 0;
                return;
            }
        }

        private static bool Ready(Coroutine co)
        {
            object wait = co.Wait;
            return wait is WaitForSeconds ? Time.Now + 1e-5 >= co.ResumeAt
                : wait is AsyncOperation ? ((AsyncOperation)wait).isDone
                : wait is WWW ? ((WWW)wait).isDone
                : !(wait is Coroutine) || ((Coroutine)wait).Done;
        }

        // After Update: each coroutine whose wait is over; at the end of the frame: those waiting for it.
        internal static void Resume(bool endOfFrame)
        {
            foreach (Coroutine co in Active.ToArray())
            {
                if (co.Done || (co.Wait is WaitForEndOfFrame) != endOfFrame)
                {
                    continue;
                }
                if (!co.Owner.Runs)
                {
                    Finish(co);
                }
                else if (endOfFrame || (Time.frameCount > co.WaitFrame && Ready(co)))
                {
                    Step(co);
                }
            }
        }
    }
}
