// Stand-in for Unity's MonoBehaviour and its coroutines; the player in Player.cs sends the messages
// and steps the coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool enableSent;
        internal bool started;

        internal void ResetMessages()
        {
            awoken = false;
            enableSent = false;
            started = false;
        }

        /// <summary>Runs the routine up to its first yield at once; refused on an inactive object.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(routine, this);
            Player.coroutines.Add(coroutine);
            Player.Step(coroutine);
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            Player.StopCoroutines(this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class YieldInstruction
    {
    }

    /// <summary>Waits that many seconds of game time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>A running routine; a routine that yields it waits until it has finished.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly IEnumerator routine;
        internal readonly MonoBehaviour owner;
        internal bool done;
        internal Coroutine waitFor;
        internal double resumeTime = -1;
        internal int resumeFrame;

        internal Coroutine(IEnumerator routine, MonoBehaviour owner)
        {
            this.routine = routine;
            this.owner = owner;
        }
    }
}
