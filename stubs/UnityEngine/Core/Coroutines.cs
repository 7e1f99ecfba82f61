// Stand-in for the engine's coroutines and yield instructions (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    /// <summary>Resumes in the first frame whose Time.time is at least the start time plus seconds.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    /// <summary>Resumes after the frame's Update and coroutines, before destroyed objects go.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>A running coroutine; yielding it waits until it has finished.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object Wait;
        internal int WaitFrame;
        internal double ResumeAt;
        internal int Token;
        internal bool Done;

        internal Coroutine()
        {
        }
    }

    /// <summary>Steps every coroutine; EngineHost.Frame drives the two resume phases.</summary>
    internal static class CoroutineRunner
    {
        private const double TimeEpsilon = 1e-5;
        private static readonly List<Coroutine> Active = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (owner._destroyed || (object)owner._gameObject == null || !owner._gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.Owner = owner;
            co.Routine = routine;
            co.Stack.Push(routine);
            Active.Add(co);
            Step(co);
            return co;
        }

        internal static void Stop(Coroutine co)
        {
            if (co != null)
            {
                Finish(co);
            }
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in Active.ToArray())
            {
                if (ReferenceEquals(co.Owner, owner) && ReferenceEquals(co.Routine, routine))
                {
                    Finish(co);
                }
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            for (int i = Active.Count - 1; i >= 0; i--)
            {
                if (ReferenceEquals(Active[i].Owner, owner))
                {
                    Active[i].Done = true;
                    Active.RemoveAt(i);
                }
            }
        }

        internal static void Clear()
        {
            foreach (Coroutine co in Active)
            {
                co.Done = true;
            }
            Active.Clear();
        }

        private static void Finish(Coroutine co)
        {
            co.Done = true;
            Active.Remove(co);
        }

        /// <summary>Runs co until its next yield; a yielded IEnumerator runs inside it at once.</summary>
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
                        ResumeWaitersOf(co);
                        return;
                    }
                    continue;
                }
                object yielded = top.Current;
                IEnumerator nested = yielded as IEnumerator;
                if (nested != null)
                {
                    co.Stack.Push(nested);
                    continue;
                }
                co.Wait = yielded;
                co.WaitFrame = Time.frameCount;
                co.Token++;
                WaitForSeconds seconds = yielded as WaitForSeconds;
                if (seconds != null)
                {
                    co.ResumeAt = Time.Now + seconds.Seconds;
                }
                return;
            }
        }

        /// <summary>A coroutine that yielded `finished` goes on as soon as it ends.</summary>
        private static void ResumeWaitersOf(Coroutine finished)
        {
            foreach (Coroutine waiter in Active.ToArray())
            {
                if (!waiter.Done && ReferenceEquals(waiter.Wait, finished) && OwnerRuns(waiter))
                {
                    Step(waiter);
                }
            }
        }

        private static bool OwnerRuns(Coroutine co)
        {
            MonoBehaviour owner = co.Owner;
            return !owner._destroyed && (object)owner._gameObject != null && owner._gameObject.activeInHierarchy;
        }

        private static bool Ready(Coroutine co)
        {
            object wait = co.Wait;
            if (wait is WaitForSeconds)
            {
                return Time.Now + TimeEpsilon >= co.ResumeAt;
            }
            if (wait is AsyncOperation)
            {
                return ((AsyncOperation)wait).isDone;
            }
            if (wait is WWW)
            {
                return ((WWW)wait).isDone;
            }
            if (wait is Coroutine)
            {
                return ((Coroutine)wait).Done;
            }
            return true;
        }

        /// <summary>After Update: every coroutine whose wait (other than end of frame) is over.</summary>
        internal static void ResumePhase()
        {
            foreach (KeyValuePair<Coroutine, int> entry in Waiting(false))
            {
                Coroutine co = entry.Key;
                if (co.Done || co.Token != entry.Value)
                {
                    continue;
                }
                if (!OwnerRuns(co))
                {
                    Finish(co);
                    continue;
                }
                if (Time.frameCount > co.WaitFrame && Ready(co))
                {
                    Step(co);
                }
            }
        }

        /// <summary>End of frame: the coroutines that were waiting for it when this phase began.</summary>
        internal static void EndOfFramePhase()
        {
            foreach (KeyValuePair<Coroutine, int> entry in Waiting(true))
            {
                Coroutine co = entry.Key;
                if (co.Done || co.Token != entry.Value)
                {
                    continue;
                }
                if (!OwnerRuns(co))
                {
                    Finish(co);
                    continue;
                }
                Step(co);
            }
        }

        private static List<KeyValuePair<Coroutine, int>> Waiting(bool endOfFrame)
        {
            List<KeyValuePair<Coroutine, int>> result = new List<KeyValuePair<Coroutine, int>>();
            foreach (Coroutine co in Active)
            {
                if (!co.Done && (co.Wait is WaitForEndOfFrame) == endOfFrame)
                {
                    result.Add(new KeyValuePair<Coroutine, int>(co, co.Token));
                }
            }
            return result;
        }
    }
}
