// Stand-in for the Unity engine: the player's frame loop, which the host drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame here lasts exactly 1/60 s of game time, whatever the real time, where
        /// Unity's deltaTime follows the real frame time.
        /// </summary>
        public const float FrameTime = 1 / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        internal static bool loading;
        internal static double clock;
        // Set by Application.Quit; the host ends when it sees it.
        public static bool quit;

        internal class Call
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float rate;
        }

        // A new start of the player: no objects, no saved prefs, time running.
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray()) DestroyNow(o);
            doomed.Clear();
            invokes.Clear();
            touching.Clear();
            PlayerPrefs.values.Clear();
            SceneManagement.SceneManager.active = SceneManagement.SceneManager.pending = -1;
            // A fixed seed at each start makes runs repeat, whereas Unity seeds its generator
            // differently each run.
            Random.rng = new System.Random(1);
            clock = 0;
            Time.timeScale = 1;
            Cursor.visible = true;
            quit = false;
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameTime); n > 0 && !quit; n--) Frame();
        }

        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            clock += Time.deltaTime;
            StartDue();
            if (Input.mouseDown) Click();
            // Only Update and OnGUI go out each frame; FixedUpdate and LateUpdate are never sent
            // here. Physics steps once per frame after the Updates.
            foreach (MonoBehaviour b in Running()) b.Send("Update");
            RunInvokes();
            Physics2D();
            Visibility();
            GUI.drawn.Clear();
            // OnGUI runs once per frame here, whereas Unity calls it for each GUI event, at least
            // layout and repaint.
            foreach (MonoBehaviour b in Running()) b.Send("OnGUI");
            foreach (GameObject o in doomed.ToArray()) DestroyNow(o);
            doomed.Clear();
            Input.EndFrame();
            SceneManagement.SceneManager.LoadPending();
        }

        static IEnumerable<MonoBehaviour> Running() =>
            Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.started && b.enabled && b.Alive && b.gameObject.activeInHierarchy);

        // Every Start due runs before the frame's Updates, those of objects that a Start makes too.
        static void StartDue()
        {
            MonoBehaviour[] due;
            while ((due = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.awoken && !b.started && b.enabled).ToArray()).Length > 0)
                foreach (MonoBehaviour b in due) { b.started = true; b.Send("Start"); }
        }

        // Awake for the behaviours of an object and its children that are active and not yet awake.
        internal static void Wake(GameObject o)
        {
            if (loading || !o.activeInHierarchy) return;
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
                if (!b.awoken) { b.awoken = true; b.Send("Awake"); }
            foreach (Transform c in o.transform.children.ToArray()) Wake(c.gameObject);
        }

        internal static void WakeAll()
        {
            foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToArray()) Wake(o);
        }

        internal static void SendAll(GameObject o, string message, object arg = null)
        {
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
                if (b.awoken) b.Send(message, arg);
        }

        internal static void DestroyNow(GameObject o)
        {
            if (o == null) return;
            foreach (Transform c in o.transform.children.ToArray()) DestroyNow(c.gameObject);
            SendAll(o, "OnDestroy");
            o.destroyed = true;
            o.transform.SetParent(null, false);
            objects.Remove(o);
        }

        // Instantiate: the object and its children with their components' fields; references into
        // the copied hierarchy point at the copies.
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            bool wasLoading = loading;
            loading = true;
            GameObject copy = CopyTree(original, map);
            copy.transform.SetParent(parent, false);
            foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object to)) f.SetValue(c, to);
            loading = wasLoading;
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject { name = original.name, tag = original.tag };
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            foreach (Component c in original.components)
            {
                Component k = c.Clone();
                k.id = ++Object.ids;
                if (k is Transform t) t.children = new List<Transform>();
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                if (k is Renderer r) r.visible = false;
                map[c] = copy.Attach(k);
            }
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void Click()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            GameObject hit = null;
            if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit h)) hit = h.transform.gameObject;
            else
            {
                Vector3 p = cam.ScreenToWorldPoint(Input.mousePosition);
                hit = Object.FindObjectsOfType<BoxCollider2D>().FirstOrDefault(c => c.enabled && c.Box.Contains(p))?.gameObject;
            }
            if (hit != null) SendAll(hit, "OnMouseDown");
        }

        static void RunInvokes()
        {
            foreach (Call c in invokes.ToArray())
            {
                while (invokes.Contains(c) && c.due <= clock + 1e-6)
                {
                    if (c.target == null || c.rate < 0) invokes.Remove(c);
                    else c.due += c.rate;
                    if (c.target != null) c.target.Send(c.method);
                }
            }
        }

        // Bodies move by their velocities; colliders whose boxes begin or stop overlapping, one of
        // them with a body, send the trigger messages to both sides.
        static void Physics2D()
        {
            float dt = Time.deltaTime;
            foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>())
            {
                rb.angularVelocity *= 1 / (1 + dt * rb.angularDrag);
                rb.transform.rotation = Quaternion.Euler(0, 0, rb.angularVelocity * dt) * rb.transform.rotation;
                rb.transform.position += (Vector3)(rb.velocity * dt);
            }
            BoxCollider2D[] cols = Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.enabled).OrderBy(c => c.id).ToArray();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < cols.Length; i++)
                for (int j = i + 1; j < cols.Length; j++)
                    if ((cols[i].GetComponent<Rigidbody2D>() != null || cols[j].GetComponent<Rigidbody2D>() != null) && cols[i].Box.Overlaps(cols[j].Box))
                        now.Add((cols[i], cols[j]));
            // Trigger messages go out whether or not either collider is marked as a trigger, and
            // bodies pass through each other. In Unity, non-trigger colliders collide and send
            // OnCollisionEnter2D instead.
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToArray())
            {
                SendAll(a.gameObject, "OnTriggerEnter2D", b);
                SendAll(b.gameObject, "OnTriggerEnter2D", a);
            }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p) && p.Item1.Alive && p.Item2.Alive))
            {
                SendAll(a.gameObject, "OnTriggerExit2D", b);
                SendAll(b.gameObject, "OnTriggerExit2D", a);
            }
            touching = now;
        }

        static void Visibility()
        {
            Camera cam = Camera.main;
            Plane[] planes = cam == null ? null : GeometryUtility.CalculateFrustumPlanes(cam);
            foreach (Renderer r in Object.FindObjectsOfType<Renderer>())
            {
                // Only Camera.main decides visibility here; in Unity, any camera that renders the
                // object counts, the editor's scene view included.
                bool seen = planes != null && GeometryUtility.TestPlanesAABB(planes, r.bounds);
                if (seen == r.visible) continue;
                r.visible = seen;
                SendAll(r.gameObject, seen ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }
    }
}
