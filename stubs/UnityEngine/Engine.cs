// A plain stand-in for the Unity engine: objects, components, behaviours and the frame loop that
// sends them the engine's messages. No rendering, no scenes: the host builds the objects in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original)
        {
            return Clone((GameObject)original, ((GameObject)original).transform.position);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored here. Unity applies it to the clone.
            return Clone((GameObject)original, position);
        }

        static GameObject Clone(GameObject original, Vector3 position)
        {
            var copy = new GameObject(original.name + "(Clone)", false);
            copy.components.Clear();
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                    behaviour.started = false;
                if (clone is Transform transform)
                    copy.transform = transform;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            Engine.scene.Add(copy);
            foreach (var behaviour in copy.components.OfType<MonoBehaviour>().ToArray())
                Engine.Send(behaviour, "Awake");
            return copy;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // Only a GameObject can be passed, because a component fails this cast. Unity's
            // Destroy also takes a component and removes just that component.
            var gameObject = (GameObject)obj;
            double due = Engine.now + t;
            if (!Engine.removals.TryGetValue(gameObject, out var was) || due < was)
                Engine.removals[gameObject] = due;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; internal set; }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene)
                Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && Engine.scene.Contains(this))
                Engine.Send(behaviour, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.Find(o => o.name == name);
        }

        public void SendMessage(string methodName)
        {
            // A name that no behaviour has is skipped silently here. Unity's SendMessage logs an
            // error when there is no receiver.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                Engine.Send(behaviour, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Schedule(this, methodName, time, repeatRate);
        }

        public void StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Engine.Send(this, methodName);
            var timer = new Engine.Timer { owner = this, name = methodName, routine = routine };
            Engine.timers.Add(timer);
            Engine.Resume(timer);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.timers.RemoveAll(t => t.owner == this && t.routine != null && t.name == methodName);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The host's side of the stand-in: plays frames in the engine's order.
    /// </summary>
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public string name;
            public double due;
            public float rate;
            public IEnumerator routine;
        }

        const double Epsilon = 1e-5;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly Dictionary<GameObject, double> removals = new Dictionary<GameObject, double>();
        internal static bool levelRequested;
        internal static double now;
        static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();

        /// <summary>The objects in the scene now.</summary>
        public static IReadOnlyList<GameObject> Objects => scene;

        /// <summary>
        /// A GameObject outside the scene, as a prefab is: it gets no messages and Find does not
        /// see it, but its clones are in the scene.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public static void Reset()
        {
            scene.Clear();
            timers.Clear();
            removals.Clear();
            touching.Clear();
            levelRequested = false;
            Application.loadedLevelName = null;
            now = 0;
            Time.time = 0;
        }

        public static void Step(float deltaTime)
        {
            now += deltaTime;
            Time.time = (float)now;
            Time.deltaTime = deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Contacts();
            foreach (var behaviour in Behaviours().Where(b => b.started))
                Send(behaviour, "Update");
            foreach (var timer in timers.ToArray())
            {
                while (timer.due <= now + Epsilon && timers.Contains(timer))
                {
                    if (timer.routine != null)
                        Resume(timer);
                    else
                    {
                        if (timer.rate <= 0)
                            timers.Remove(timer);
                        timer.due += timer.rate;
                        Send(timer.owner, timer.name);
                    }
                }
            }
            foreach (var removal in removals.ToArray())
            {
                if (removal.Value <= now + Epsilon)
                    Remove(removal.Key);
            }
            if (levelRequested)
            {
                levelRequested = false;
                foreach (var gameObject in scene.ToArray())
                    Remove(gameObject);
            }
        }

        static MonoBehaviour[] Behaviours()
        {
            return scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        /// <summary>
        /// No OnDestroy is sent here, whereas Unity calls it on each behaviour of a destroyed
        /// object.
        /// </summary>
        static void Remove(GameObject gameObject)
        {
            scene.Remove(gameObject);
            removals.Remove(gameObject);
            timers.RemoveAll(t => t.owner.gameObject == gameObject);
        }

        // Trigger circles: Collider2D ones meet in x, y and Collider ones in x, y, z.
        static void Contacts()
        {
            // Contacts are tested once per frame, with no Rigidbody or trigger flag needed and no
            // OnTriggerExit sent. Unity tests them on its fixed physics step, needs a Rigidbody
            // and a trigger collider, and reports exits.
            var colliders = scene.SelectMany(o => o.components)
                .Where(c => c is Collider2D || c is Collider).ToArray();
            var overlaps = new HashSet<(Component, Component)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    bool flat = a is Collider2D;
                    if (flat != b is Collider2D || a.gameObject == b.gameObject)
                        continue;
                    Vector3 d = a.transform.position - b.transform.position;
                    if (flat)
                        d.z = 0;
                    float reach = Radius(a) + Radius(b);
                    if (d.x * d.x + d.y * d.y + d.z * d.z >= reach * reach)
                        continue;
                    overlaps.Add((a, b));
                    string suffix = flat ? "2D" : "";
                    if (!touching.Contains((a, b)))
                    {
                        Message(a.gameObject, "OnTriggerEnter" + suffix, b);
                        Message(b.gameObject, "OnTriggerEnter" + suffix, a);
                    }
                    Message(a.gameObject, "OnTriggerStay" + suffix, b);
                    Message(b.gameObject, "OnTriggerStay" + suffix, a);
                }
            }
            touching = overlaps;
        }

        static float Radius(Component collider)
        {
            return collider is Collider2D flat ? flat.radius : ((Collider)collider).radius;
        }

        static void Message(GameObject gameObject, string methodName, Component other)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                Send(behaviour, methodName, other);
        }

        internal static void Schedule(MonoBehaviour owner, string methodName, float time, float rate)
        {
            if (Method(owner, methodName) == null)
                Debug.Log("Trying to Invoke method: " + owner.GetType().Name + "." + methodName + " couldn't be called.");
            else
                timers.Add(new Timer { owner = owner, name = methodName, due = now + time, rate = rate });
        }

        internal static void Resume(Timer timer)
        {
            if (!timer.routine.MoveNext())
                timers.Remove(timer);
            else
                timer.due = now + (timer.routine.Current is WaitForSeconds wait ? wait.seconds : 2 * Epsilon);
        }

        static MethodInfo Method(MonoBehaviour behaviour, string methodName)
        {
            return behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Calls the behaviour's method of that name, if it has one, and hands back its result.
        /// </summary>
        internal static object Send(MonoBehaviour behaviour, string methodName, params object[] args)
        {
            var method = Method(behaviour, methodName);
            if (method == null)
                return null;
            try
            {
                return method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                // The exception goes on to the caller and stops the frame. Unity logs an exception
                // thrown by a script message and carries on with the frame.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
