// Stand-in for the Unity engine's player loop. Engine is the one host-facing class (not a Unity
// API): host/ steps the frames and feeds the input through it. Time, Input, KeyCode and
// WaitForSeconds are the engine's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        private static List<Routine> routines = new List<Routine>();
        private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static int frame;
        internal static List<string> screenshots = new List<string>();

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wake;
            public int frame;
        }

        public static bool QuitCalled { get; internal set; }

        // Every live object, in the order they were made.
        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        /// <summary>
        /// Only Start and Update are called on behaviours here; Unity's player loop also calls
        /// FixedUpdate, LateUpdate and other messages.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            frame++;
            var live = new List<Behaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is Behaviour && ((Behaviour)c).enabled) live.Add((Behaviour)c);
                }
            }
            foreach (Behaviour b in live)
            {
                if (!b.started && b.live)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
            foreach (Behaviour b in live)
            {
                if (b.started && b.live) Call(b, "Update", null);
            }
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (r.frame < frame && Time.time >= r.wake)
                {
                    routines.Remove(r);
                    Resume(r.owner, r.body);
                }
            }
            foreach (string name in screenshots)
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllBytes(Path.Combine(Application.persistentDataPath, name), new byte[0]);
                Debug.Log("screenshot saved as " + name);
            }
            screenshots.Clear();
            Input.mouseDown = Input.mouseUp = false;
            Input.keys.Clear();
        }

        public static void Press(Vector3 point)
        {
            Input.mousePosition = point;
            Input.mouseDown = true;
        }

        public static void Release()
        {
            Input.mouseUp = true;
        }

        public static void KeyDown(KeyCode key)
        {
            Input.keys.Add(key);
        }

        public static void SendPause(bool paused)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray()) Call(c, "OnApplicationPause", paused);
            }
        }

        // Removes every object, for a fresh start of the game on the same saved data.
        public static void Clear()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null) Object.Destroy(go);
            }
            routines.Clear();
            screenshots.Clear();
            QuitCalled = false;
        }

        // Calls a method by name, public or private, with one argument where it takes one.
        // An exception is logged and the game goes on, as in Unity.
        internal static bool Call(Component target, string name, object value)
        {
            string key = target.GetType().FullName + "." + name;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            if (method == null) return false;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.ToString());
            }
            return true;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            if (!body.MoveNext()) return;
            // Any yielded value other than WaitForSeconds resumes in the next frame, after Update;
            // Unity resumes WaitForEndOfFrame at the end of the same frame.
            var wait = body.Current as WaitForSeconds;
            routines.Add(new Routine { owner = owner, body = body, frame = frame, wake = Time.time + (wait == null ? 0 : wait.seconds) });
        }

        // Awake once when first on an active object, then OnEnable / OnDisable as it turns on / off.
        internal static void Wake(Component c, bool active)
        {
            if (c.destroyed) return;
            if (active && !c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake", null);
            }
            bool on = active && (!(c is Behaviour) || ((Behaviour)c).enabled);
            if (on == c.live) return;
            c.live = on;
            Call(c, on ? "OnEnable" : "OnDisable", null);
        }

        internal static void Sync(GameObject go)
        {
            bool active = go.activeInHierarchy;
            foreach (Component c in go.components.ToArray()) Wake(c, active);
            foreach (Transform child in go.transform.children.ToArray()) Sync(child.gameObject);
        }

        internal static void Kill(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Wake(c, false);
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name);
            copy.active = original.active;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.SetParent(parent);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                var made = (Component)Activator.CreateInstance(c.GetType(), true);
                made.gameObject = copy;
                copy.components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        // Copies the inspector's fields: values, strings, objects (re-pointed inside the copy) and
        // arrays of them. Other references keep what the new component made for itself.
        internal static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                // Private fields are copied too, whereas Unity's Instantiate copies only
                // serialized fields. Plain serializable objects, which Unity copies by value, are
                // skipped here.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    if (value is Object[])
                    {
                        var array = (Object[])((Object[])value).Clone();
                        for (int i = 0; i < array.Length; i++) array[i] = Remap(array[i], map);
                        value = array;
                    }
                    else if (value is Object)
                    {
                        value = Remap((Object)value, map);
                    }
                    else if (value != null && !(value is string) && !value.GetType().IsValueType)
                    {
                        continue;
                    }
                    field.SetValue(to, value);
                }
            }
        }

        private static Object Remap(Object value, Dictionary<Object, Object> map)
        {
            Object copy;
            return (object)value != null && map.TryGetValue(value, out copy) ? copy : value;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { Escape, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        internal static bool mouseDown, mouseUp;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>
        /// Holds the world point given to Press, whereas Unity reports the pointer in screen
        /// pixels.
        /// </summary>
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
