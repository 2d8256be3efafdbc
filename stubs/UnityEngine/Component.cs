// Stand-in for the engine's Component, Behaviour and MonoBehaviour.
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>This object's components of type T, then those of its active descendants.</summary>
        public T[] GetComponentsInChildren<T>() =>
            gameObject.components.OfType<T>()
                .Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.GetComponentsInChildren<T>()))
                .ToArray();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the routine to its first yield at once; the host's frames run the rest.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            if (coroutine.MoveNext()) Host.coroutines.Add(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => Host.coroutines.Remove(routine);

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Host.Call(this, "Awake");
            }
            if (enabled) Host.Call(this, "OnEnable");
        }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal double wakeAt;
        internal int frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Due => frame < Host.frameCount && Host.time + 1e-6 >= wakeAt;

        internal bool MoveNext()
        {
            frame = Host.frameCount;
            if (!routine.MoveNext()) return false;
            // null waits for the next frame; WaitForSeconds for the simulated clock.
            wakeAt = Host.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
