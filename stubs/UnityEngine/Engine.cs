// Stand-in for the Unity engine: its frame loop, trigger messages, inspector fields and scene loading.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static HashSet<(Collider2D, Collider2D)> touching = new();

        /// <summary>
        /// Runs one frame: Start on each new script, Update on each enabled one, then OnTriggerEnter2D
        /// to both objects of each pair of colliders that begins to overlap.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var scripts = GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                if (!Live(script)) continue;
                script.started = true;
                Send(script, "Start");
            }
            foreach (var script in scripts)
            {
                if (Live(script)) Send(script, "Update");
            }

            var colliders = GameObject.scene.SelectMany(g => g.components.OfType<Collider2D>()).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    foreach (var script in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(script, "OnTriggerEnter2D", b);
                    foreach (var script in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(script, "OnTriggerEnter2D", a);
                }
            }
            touching = now;
        }

        /// <summary>
        /// Sets a script's [SerializeField] field, as Unity's inspector does for a scene.
        /// </summary>
        public static void SetField(object target, string name, object value) =>
            target.GetType().GetField(name, any).SetValue(target, value);

        static bool Live(MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy;

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return System.Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2
                && System.Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2;
        }

        // Calls a message method, private or public, with or without its parameter.
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, any);
            if (method == null || !script.gameObject.activeInHierarchy) return;
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null,
                method.GetParameters().Length == 0 ? null : args, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public readonly record struct Scene(int buildIndex);

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// Unloads the current scene's objects and makes buildIndex the active scene; Unity's part then
        /// builds that scene's objects.
        /// </summary>
        public static void LoadScene(int buildIndex)
        {
            foreach (var gameObject in GameObject.scene) gameObject.SetActive(false);
            GameObject.scene.Clear();
            Engine.touching.Clear();
            active = new Scene(buildIndex);
        }
    }
}
