// Stand-in for the Unity player's loop and scene loading; not Unity. The host registers a builder
// for each scene (scenes are made in code, not read from files), starts a run and steps frames:
// Start before the first Update, Update on active objects, coroutines held by Time.timeScale 0.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string requested;
        internal static bool building;

        public static void Register(string name, Action build) => builders[name] = build;

        /// <summary>
        /// Replaces the scene that Application.LoadLevel asked for: every object goes but those passed to
        /// DontDestroyOnLoad, the builder makes the new scene with its fields set, then its active objects wake.
        /// </summary>
        public static void LoadRequested()
        {
            while (requested != null)
            {
                string name = requested;
                requested = null;
                foreach (GameObject gameObject in GameObject.live.ToList())
                {
                    if (!gameObject.kept && gameObject.transform.parent == null)
                    {
                        gameObject.Destroy();
                    }
                }
                building = true;
                builders[name]();
                building = false;
                foreach (GameObject gameObject in GameObject.live.ToList())
                {
                    if (gameObject.transform.parent == null && gameObject.activeInHierarchy)
                    {
                        gameObject.Wake();
                    }
                }
            }
        }
    }
}

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>A power of two, so game time adds up exactly.</summary>
        public const float FrameTime = 1f / 32;

        class Coroutine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator routine;
            public float resumeAt;
        }

        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static float scaledTime;

        public static bool HasQuit { get; internal set; }

        /// <summary>A new run of the game, as when the app is opened: nothing is left of an earlier run but PlayerPrefs.</summary>
        public static void Launch(string firstScene)
        {
            foreach (GameObject gameObject in GameObject.live.ToList())
            {
                gameObject.Destroy();
            }
            coroutines.Clear();
            Time.timeScale = 1;
            HasQuit = false;
            Application.LoadLevel(firstScene);
            SceneManager.LoadRequested();
        }

        public static void Frame()
        {
            scaledTime += FrameTime * Time.timeScale;
            List<MonoBehaviour> scripts = GameObject.Active().SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(script => !script.started))
            {
                script.started = true;
                Call(script, "Start", null);
            }
            // The enabled flag is never checked, so Start and Update run on disabled scripts too,
            // unlike Unity, which calls neither on a disabled behaviour.
            foreach (MonoBehaviour script in scripts.Where(script => script.gameObject.activeInHierarchy))
            {
                Call(script, "Update", null);
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutines.Contains(coroutine) && scaledTime >= coroutine.resumeAt)
                {
                    Resume(coroutine);
                }
            }
            SceneManager.LoadRequested();
        }

        /// <summary>Calls the method, public or not, if the script has it; an exception in it is logged, as Unity does.</summary>
        internal static bool Call(MonoBehaviour script, string methodName, object value)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, AnyInstance);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (Exception exception) when (exception is TargetInvocationException || exception is ArgumentException)
            {
                Exception cause = exception.InnerException ?? exception;
                Debug.Log(cause.GetType().Name + ": " + cause.Message + " (in " + script.GetType().Name + "." + methodName + ")");
            }
            return true;
        }

        internal static void StartCoroutine(MonoBehaviour owner, string methodName)
        {
            IEnumerator routine = (IEnumerator)owner.GetType().GetMethod(methodName, AnyInstance).Invoke(owner, null);
            Coroutine coroutine = new Coroutine { owner = owner, name = methodName, routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
        }

        internal static void StopCoroutine(MonoBehaviour owner, string methodName) =>
            coroutines.RemoveAll(coroutine => coroutine.owner == owner && coroutine.name == methodName);

        static void Resume(Coroutine coroutine)
        {
            bool running;
            try
            {
                running = coroutine.routine.MoveNext();
            }
            catch (Exception exception)
            {
                Debug.Log(exception.GetType().Name + ": " + exception.Message + " (in " + coroutine.owner.GetType().Name + "." + coroutine.name + ")");
                running = false;
            }
            if (!running)
            {
                coroutines.Remove(coroutine);
                return;
            }
            // Only WaitForSeconds delays a coroutine here. Any other yielded value, including a
            // nested IEnumerator, resumes on the next frame, whereas Unity waits for a yielded
            // nested coroutine to finish.
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = scaledTime + (wait == null ? 0 : wait.seconds);
        }

        /// <summary>What the player sees: the active objects with their texts, buttons, sprites, sliders and pose, then the render state.</summary>
        public static string Screen()
        {
            StringBuilder screen = new StringBuilder();
            foreach (GameObject root in GameObject.live.Where(gameObject => gameObject.transform.parent == null))
            {
                Describe(root, 0, screen);
            }
            screen.AppendLine("skybox " + (RenderSettings.skybox ? RenderSettings.skybox.name : "none") + ", quality "
                + QualitySettings.level + ", time scale " + Time.timeScale);
            return screen.ToString();
        }

        static void Describe(GameObject gameObject, int depth, StringBuilder screen)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            screen.Append(' ', depth * 2).Append(gameObject.name);
            foreach (Component component in gameObject.components)
            {
                if (component is Text text) screen.Append(" \"" + text.text + "\"");
                if (component is Button button) screen.Append(button.interactable ? " [button]" : " [button, disabled]");
                if (component is Image image && image.sprite) screen.Append(" sprite " + image.sprite.name);
                if (component is Slider slider) screen.Append(" slider " + slider.value);
                if (component is Light light) screen.Append(" light " + light.intensity);
            }
            Transform transform = gameObject.transform;
            if (!transform.localScale.Equals(new Vector3(1, 1, 1))) screen.Append(" scale " + transform.localScale);
            if (!transform.rotation.Equals(Quaternion.identity)) screen.Append(" rotation " + transform.rotation);
            screen.AppendLine();
            foreach (Transform child in transform.children)
            {
                Describe(child.gameObject, depth + 1, screen);
            }
        }
    }
}
