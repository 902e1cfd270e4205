// Not part of Unity: the small player that does the engine's part of the loop for the host. It keeps
// the scene's objects, sends the MonoBehaviour messages, steps coroutines, loads the scenes the host
// registered, and lets the host run frames, tap, press keys and print the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>Game time of one frame, in seconds.</summary>
        public const float FrameTime = 0.02f;

        /// <summary>Where the console (Debug.Log, errors, sounds, links, ads) is written.</summary>
        public static TextWriter Out = Console.Out;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static bool loading;
        private static int pendingScene = -1;
        internal static KeyCode keyDown = KeyCode.None;
        internal static double time;

        private static int frameCount;

        public static void Log(string message)
        {
            Out.WriteLine(message);
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        #region Scenes

        /// <summary>Registers the code that builds the scene with that build index.</summary>
        public static void RegisterScene(int index, Action build)
        {
            scenes[index] = build;
        }

        internal static void RequestScene(int index)
        {
            pendingScene = index;
        }

        /// <summary>
        /// Destroys every root not kept by DontDestroyOnLoad, builds the scene with no messages sent,
        /// then sends Awake and OnEnable to the new objects active in the hierarchy, in the order
        /// they were made.
        /// </summary>
        public static void LoadScene(int index)
        {
            if (!scenes.TryGetValue(index, out Action build))
            {
                Log("Scene " + index + " is not registered.");
                return;
            }
            foreach (var root in Roots().Where(r => !r.keptOnLoad).ToList())
            {
                DestroyNow(root);
            }
            int first = objects.Count;
            loading = true;
            try
            {
                build();
            }
            finally
            {
                loading = false;
            }
            var created = objects.Skip(first).ToList();
            // Awake and OnEnable go out in creation order, object by object; Unity gives no set
            // order between the objects of a loaded scene.
            foreach (var go in created)
            {
                if (go.activeInHierarchy)
                {
                    Activated(go);
                }
            }
        }

        /// <summary>Destroys every object, kept ones too, and starts the clock again.</summary>
        public static void Reset()
        {
            foreach (var root in Roots().ToList())
            {
                DestroyNow(root);
            }
            coroutines.Clear();
            destroyQueue.Clear();
            pendingScene = -1;
            keyDown = KeyCode.None;
            time = 0;
            frameCount = 0;
            Application.HasQuit = false;
            Audio.AudioMixer.transitions.Clear();
            GoogleMobileAds.Api.RewardBasedVideoAd.Forget();
        }

        #endregion

        #region Messages

        internal static void ChangeHierarchy(GameObject root, Action change)
        {
            var tree = Subtree(root).ToList();
            var before = tree.Select(go => go.activeInHierarchy).ToList();
            change();
            if (loading)
            {
                return;
            }
            for (int i = 0; i < tree.Count; i++)
            {
                if (before[i] && !tree[i].activeInHierarchy)
                {
                    Deactivated(tree[i]);
                }
            }
            for (int i = 0; i < tree.Count; i++)
            {
                if (!before[i] && tree[i].activeInHierarchy)
                {
                    Activated(tree[i]);
                }
            }
        }

        /// <summary>Awake (first time only) then OnEnable, script by script.</summary>
        internal static void Activated(GameObject go)
        {
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (behaviour.isDestroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
                if (behaviour.enabled && !behaviour.enableSent && !behaviour.isDestroyed && go.activeInHierarchy)
                {
                    behaviour.enableSent = true;
                    Send(behaviour, "OnEnable");
                }
            }
        }

        internal static void ActivateTree(GameObject root)
        {
            if (!loading)
            {
                foreach (var go in Subtree(root).Where(g => g.activeInHierarchy).ToList())
                {
                    Activated(go);
                }
            }
        }

        /// <summary>OnDisable, and every coroutine of the object stops.</summary>
        private static void Deactivated(GameObject go)
        {
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (behaviour.enableSent)
                {
                    behaviour.enableSent = false;
                    Send(behaviour, "OnDisable");
                }
                StopCoroutines(behaviour);
            }
        }

        internal static void ComponentAdded(Component component)
        {
            if (!loading && component is MonoBehaviour && component.gameObject.activeInHierarchy)
            {
                Activated(component.gameObject);
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            if (loading || !(behaviour is MonoBehaviour mono) || !mono.awoken || !mono.gameObject.activeInHierarchy)
            {
                return;
            }
            if (mono.enabled && !mono.enableSent)
            {
                mono.enableSent = true;
                Send(mono, "OnEnable");
            }
            else if (!mono.enabled && mono.enableSent)
            {
                mono.enableSent = false;
                Send(mono, "OnDisable");
            }
        }

        /// <summary>Calls the message method of that name, private ones and those of base classes too.</summary>
        private static void Send(MonoBehaviour behaviour, string message)
        {
            var type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
                }
                messages[(type, message)] = method;
            }
            if (method == null)
            {
                return;
            }
            try
            {
                // The method is found whatever it returns, so an IEnumerator Start is invoked but,
                // being an iterator, runs none of its body; Unity runs an IEnumerator Start as a
                // coroutine.
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        /// <summary>Prints an exception as Unity's console shows it; the game goes on.</summary>
        internal static void Report(Exception e)
        {
            Log(e.GetType().Name + ": " + e.Message);
            // Three stack lines at most are printed; Unity's console keeps the full trace.
            foreach (var line in (e.StackTrace ?? "").Split('\n').Take(3))
            {
                Log("  " + line.Trim());
            }
        }

        #endregion

        #region Coroutines

        internal static void Step(Coroutine coroutine)
        {
            coroutine.waitFor = null;
            coroutine.resumeTime = -1;
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!coroutines.Contains(coroutine))
            {
                return;
            }
            if (!more)
            {
                coroutine.done = true;
                coroutines.Remove(coroutine);
                return;
            }
            switch (coroutine.routine.Current)
            {
                case WaitForSeconds wait:
                    coroutine.resumeTime = time + wait.seconds;
                    break;
                case Coroutine other:
                    coroutine.waitFor = other;
                    break;
                case IEnumerator nested:
                    coroutine.waitFor = coroutine.owner.StartCoroutine(nested);
                    coroutine.resumeFrame = frameCount + 1;
                    break;
                default:
                    coroutine.resumeFrame = frameCount + 1;
                    break;
            }
        }

        private static bool Ready(Coroutine coroutine)
        {
            if (coroutine.waitFor != null)
            {
                return coroutine.waitFor.done;
            }
            if (coroutine.resumeTime >= 0)
            {
                return time + 1e-6 >= coroutine.resumeTime;
            }
            return frameCount >= coroutine.resumeFrame;
        }

        internal static void StopCoroutines(MonoBehaviour behaviour)
        {
            coroutines.RemoveAll(c => ReferenceEquals(c.owner, behaviour));
        }

        #endregion

        #region Destruction

        internal static void QueueDestroy(Object obj)
        {
            if (obj != null && !destroyQueue.Contains(obj))
            {
                destroyQueue.Add(obj);
            }
        }

        /// <summary>OnDisable, then OnDestroy, for the object and all its children; then it equals null.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                var tree = Subtree(go).ToList();
                foreach (var node in tree.Where(n => n.activeInHierarchy))
                {
                    Deactivated(node);
                }
                foreach (var behaviour in tree.SelectMany(n => n.components).OfType<MonoBehaviour>().Where(b => b.awoken).ToList())
                {
                    Send(behaviour, "OnDestroy");
                }
                go.transform.parentField?.children.Remove(go.transform);
                foreach (var node in tree)
                {
                    node.isDestroyed = true;
                    node.components.ForEach(c => c.isDestroyed = true);
                    objects.Remove(node);
                }
            }
            else if (obj is Component component)
            {
                if (component is MonoBehaviour behaviour)
                {
                    if (behaviour.enableSent)
                    {
                        behaviour.enableSent = false;
                        Send(behaviour, "OnDisable");
                    }
                    StopCoroutines(behaviour);
                    if (behaviour.awoken)
                    {
                        Send(behaviour, "OnDestroy");
                    }
                }
                // A Transform is removed here like any other component; Unity refuses to destroy a
                // Transform and logs an error.
                component.isDestroyed = true;
                component.owner.components.Remove(component);
            }
            else
            {
                obj.isDestroyed = true;
            }
        }

        #endregion

        #region The host's controls

        /// <summary>
        /// One frame: Start for scripts not yet started, Update, the coroutines that are due, the
        /// mixers' transitions, then the destructions asked for, then a requested scene load.
        /// </summary>
        public static void Frame()
        {
            var behaviours = objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours)
            {
                if (Running(behaviour) && behaviour.awoken && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            // Only Start and Update are sent each frame; Unity also sends FixedUpdate and
            // LateUpdate, which no script receives here.
            foreach (var behaviour in behaviours)
            {
                if (Running(behaviour) && behaviour.started)
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutines.Contains(coroutine) && Ready(coroutine))
                {
                    Step(coroutine);
                }
            }
            time += FrameTime;
            frameCount++;
            Audio.AudioMixer.Advance(time);
            var doomed = destroyQueue.ToList();
            destroyQueue.Clear();
            doomed.ForEach(DestroyNow);
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadScene(index);
            }
        }

        private static bool Running(MonoBehaviour behaviour)
        {
            return !behaviour.isDestroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        /// <summary>Runs frames until that much game time has passed.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
            for (int i = 0; i < frames && !Application.HasQuit; i++)
            {
                Frame();
            }
        }

        /// <summary>Clicks the object's Button, then runs a frame; returns why not when it cannot.</summary>
        public static string Tap(GameObject go)
        {
            if (go == null)
            {
                return "There is no such object.";
            }
            if (!go.activeInHierarchy)
            {
                return go.name + " is not active.";
            }
            var button = go.GetComponent<Button>();
            if (button == null)
            {
                return go.name + " has no Button.";
            }
            // Only the Button's own flags are checked; in Unity a parent CanvasGroup with
            // interactable off also makes the Button non-interactable, but here it does not stop
            // the tap.
            if (!button.interactable || !button.enabled)
            {
                return go.name + " is not interactable.";
            }
            try
            {
                button.onClick.Invoke();
            }
            catch (Exception e)
            {
                Report(e);
            }
            Frame();
            return null;
        }

        /// <summary>Holds the key down for one frame.</summary>
        public static void Press(KeyCode key)
        {
            keyDown = key;
            Frame();
            keyDown = KeyCode.None;
        }

        /// <summary>The object at a path of names from a scene root (Root/Child/Grandchild).</summary>
        public static GameObject Find(string path)
        {
            var names = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (names.Length == 0)
            {
                return null;
            }
            foreach (var root in Roots().Where(r => r.name == names[0]).OrderBy(r => !r.activeInHierarchy))
            {
                var t = root.transform;
                for (int i = 1; t != null && i < names.Length; i++)
                {
                    t = t.children.FirstOrDefault(c => c.name == names[i]);
                }
                if (t != null)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>The active objects as a tree, with what each shows.</summary>
        public static string Screen()
        {
            var text = new StringBuilder();
            foreach (var root in Roots())
            {
                Print(root, 0, text);
            }
            return text.ToString();
        }

        private static void Print(GameObject go, int depth, StringBuilder text)
        {
            if (!go.activeSelf)
            {
                return;
            }
            text.Append(' ', depth * 2).Append(go.name);
            var t = go.transform;
            if (t.localPosition != Vector3.zero)
            {
                text.Append(" pos=").Append(t.localPosition);
            }
            if (t.localRotation != Quaternion.identity)
            {
                text.Append(" rot=").Append(t.localRotation.eulerAngles);
            }
            if (t.localScale != Vector3.one)
            {
                text.Append(" scale=").Append(t.localScale);
            }
            foreach (var component in go.components)
            {
                switch (component)
                {
                    case Image image:
                        text.Append(image.sprite != null ? " [" + image.sprite.name + "]" : "");
                        text.Append(image.color != Color.white ? " color=" + image.color : "");
                        text.Append(image.enabled ? "" : " (disabled)");
                        break;
                    case Text label:
                        text.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
                        break;
                    case Button button:
                        text.Append(button.interactable ? "" : " (non-interactable)");
                        break;
                    case CanvasGroup group:
                        text.Append(" alpha=").Append(group.alpha.ToString("0.##", CultureInfo.InvariantCulture));
                        text.Append(group.interactable ? "" : " (non-interactable)");
                        break;
                }
            }
            text.AppendLine();
            foreach (var child in t.children)
            {
                Print(child.gameObject, depth + 1, text);
            }
        }

        #endregion

        private static IEnumerable<GameObject> Roots()
        {
            return objects.Where(go => go.transform.parentField == null).ToArray();
        }

        private static IEnumerable<GameObject> Subtree(GameObject root)
        {
            yield return root;
            foreach (var child in root.transform.children.ToArray())
            {
                foreach (var node in Subtree(child.gameObject))
                {
                    yield return node;
                }
            }
        }
    }
}
