// Stand-in of the Unity engine (UnityEngine), not Unity itself: only the members that the scripts in
// src/ call, written from how they call them, and Engine, the host's side of it (frames, input,
// messages, scene loads, what was played and drawn), which the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Quaternion
    {
        internal N.Quaternion q;
        public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };
        public static Quaternion AngleAxis(float angle, Vector3 axis) =>
            new Quaternion { q = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(new N.Vector3(axis.x, axis.y, axis.z)), angle * MathF.PI / 180) };
        public static Quaternion Inverse(Quaternion r) => new Quaternion { q = N.Quaternion.Inverse(r.q) };
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };
        public static Vector3 operator *(Quaternion r, Vector3 v)
        {
            var t = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), r.q);
            return new Vector3(t.X, t.Y, t.Z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public override string ToString() => FormattableString.Invariant($"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})");
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public enum KeyCode { A, D, S, W, Escape, LeftShift }
    public enum CursorLockMode { None, Locked }

    public class SerializeField : Attribute { }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }

    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = Clone(source, null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (original is GameObject)
                return (T)(Object)copy;
            return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        static GameObject Clone(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.transform.parent = parent;
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            for (int i = 1; i < source.components.Count; i++)
            {
                // MemberwiseClone keeps references as they are, so a field pointing at another
                // part of the original still points there, unlike Unity, which remaps references
                // inside the copied hierarchy to the copy.
                var component = (Component)source.components[i].MemberwiseClone();
                component.gameObject = copy;
                if (component is Behaviour behaviour)
                    behaviour.started = false;
                copy.components.Add(component);
            }
            foreach (var child in source.transform.children)
                Clone(child.gameObject, copy.transform);
            return copy;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // Only a GameObject can be destroyed here: passing a component throws
            // InvalidCastException, unlike Unity, which removes just that component.
            Engine.destroys.Add(((GameObject)obj, Time.time + t));
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public Component[] GetComponents() => components.ToArray();

        public T GetComponent<T>() where T : class => components.Find(c => c is T) as T;

        public T GetComponentInChildren<T>() where T : class
        {
            var found = GetComponent<T>();
            foreach (var child in transform.children)
                found ??= child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public T GetComponentInParent<T>() where T : class =>
            GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() where T : class => gameObject.GetComponentInParent<T>();
        internal virtual void Step() { }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var position = this.position;
                var rotation = this.rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                this.position = position;
                this.rotation = rotation;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        /// <summary>
        /// Turns only about the vertical axis, unlike Unity's LookAt, which also tilts toward the
        /// point's height.
        /// </summary>
        public void LookAt(Vector3 point) =>
            rotation = Quaternion.AngleAxis(MathF.Atan2(point.x - position.x, point.z - position.z) * 180 / MathF.PI, Vector3.up);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) =>
            Engine.timers.Add(new Engine.Timer { due = Time.time + time, owner = this, name = methodName });

        public void CancelInvoke(string methodName) =>
            Engine.timers.RemoveAll(t => t.owner == this && t.name == methodName);

        public bool IsInvoking(string methodName) => Engine.timers.Exists(t => t.owner == this && t.name == methodName);

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Timer { owner = this, routine = routine });
    }

    public class ScriptableObject : Object { }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal Vector3 min => transform.position + center - size * 0.5f;
        internal Vector3 max => transform.position + center + size * 0.5f;
    }

    public class CapsuleCollider : Collider { }

    public class CharacterController : Collider
    {
        /// <summary>
        /// Only lands on the top face of an enabled solid box when crossing it downward; unlike
        /// Unity, walls and other colliders never block the motion.
        /// </summary>
        public void Move(Vector3 motion)
        {
            var before = transform.position;
            var after = before + motion;
            foreach (var o in Engine.objects)
                foreach (var box in o.components)
                    if (box is BoxCollider b && b.enabled && !b.isTrigger && after.x >= b.min.x && after.x <= b.max.x
                        && after.z >= b.min.z && after.z <= b.max.z && before.y >= b.max.y && after.y < b.max.y)
                        after.y = b.max.y;
            transform.position = after;
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public void AddForce(Vector3 force) => velocity = velocity + force * (0.02f / mass);
        /// <summary>
        /// No gravity is ever applied, unlike Unity, where a Rigidbody uses gravity by default.
        /// </summary>
        internal override void Step() => transform.position = transform.position + velocity * Time.deltaTime;
        public override string ToString() => "velocity " + velocity;
    }

    public class RuntimeAnimatorController : Object { }

    public class AnimatorOverrideController : RuntimeAnimatorController { }

    public struct AnimatorStateInfo
    {
        internal string state, tag;
        public float normalizedTime;
        public bool IsName(string name) => state == name;
        public bool IsTag(string tag) => this.tag == tag;
    }

    public class Animator : Behaviour
    {
        readonly SortedDictionary<string, object> parameters = new SortedDictionary<string, object>();
        readonly SortedDictionary<int, float> layerWeights = new SortedDictionary<int, float>();
        AnimatorStateInfo current;
        AnimatorStateInfo? played;
        public RuntimeAnimatorController runtimeAnimatorController;
        /// <summary>The tag of each state that has one, as the controller asset sets it; others are tagged with their name.</summary>
        public Dictionary<string, string> stateTags = new Dictionary<string, string>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && value is true;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = "trigger";
        public void SetLayerWeight(int layerIndex, float weight) => layerWeights[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => layerWeights.TryGetValue(layerIndex, out var weight) ? weight : 0;
        /// <summary>As in Unity, the state changes at the animator's next update, after the scripts' Update.</summary>
        public void Play(string stateName, int layer, float normalizedTime) => played = new AnimatorStateInfo
        {
            state = stateName, tag = stateTags.TryGetValue(stateName, out var tag) ? tag : stateName, normalizedTime = normalizedTime,
        };
        /// <summary>
        /// The layer index is ignored, so every layer reports the same state, unlike Unity.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => current;

        internal override void Step()
        {
            current = played ?? current;
            played = null;
            // Every state ends after one second, counted from its start time, and then falls back
            // to a blank default state, unlike Unity, where clip length and transitions decide.
            current.normalizedTime += Time.deltaTime;
            if (current.state != null && current.normalizedTime > 1)
                current = new AnimatorStateInfo();
        }

        public override string ToString()
        {
            var text = $"controller {runtimeAnimatorController?.name ?? "none"}, state {current.state ?? "default"}";
            foreach (var parameter in parameters)
                text += FormattableString.Invariant($", {parameter.Key}={parameter.Value:0.##}");
            foreach (var layer in layerWeights)
                text += FormattableString.Invariant($", layer {layer.Key} weight {layer.Value:0.##}");
            return text;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Nothing is played, unlike Unity; the clip's name is logged for the next print.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => Engine.shown.Add("sound " + clip.name);
    }

    public class Camera : Behaviour { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Input
    {
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? Engine.mouseX : 0;
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Engine.heldBefore.Contains(key.ToString());
        public static bool GetMouseButton(int button) => Engine.held.Contains("Mouse" + button);
        public static bool GetMouseButtonDown(int button) => GetMouseButton(button) && !Engine.heldBefore.Contains("Mouse" + button);
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Physics
    {
        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
        {
            foreach (var o in Engine.objects)
                foreach (var c in o.components)
                    if (c is Collider collider && collider.enabled && (layerMask & (1 << o.layer)) != 0)
                    {
                        var nearest = o.transform.position;
                        // Only boxes are measured by their shape; any other collider counts as the
                        // single point at its object's position, unlike Unity, which uses each
                        // collider's own shape.
                        if (c is BoxCollider b)
                            nearest = new Vector3(Math.Clamp(position.x, b.min.x, b.max.x),
                                Math.Clamp(position.y, b.min.y, b.max.y), Math.Clamp(position.z, b.min.z, b.max.z));
                        if ((nearest - position).magnitude <= radius)
                            return true;
                    }
            return false;
        }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) =>
            Engine.shown.Add(FormattableString.Invariant($"wire sphere {color} at {center} radius {radius}"));
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    /// <summary>
    /// The engine's loop and the host's side of it: the example builds scenes through build, holds
    /// inputs in held and mouseX, runs Frame, and sends messages with Send.
    /// </summary>
    public static class Engine
    {
        internal class Timer
        {
            public float due;
            public MonoBehaviour owner;
            public string name;
            public IEnumerator routine;
        }

        public static List<GameObject> objects = new List<GameObject>();
        public static Action<int> build;
        public static int scene;
        public static int? next;
        public static HashSet<string> held = new HashSet<string>();
        internal static HashSet<string> heldBefore = new HashSet<string>();
        public static float mouseX;
        public static List<string> shown = new List<string>();
        public static bool quit;
        internal static List<Timer> timers = new List<Timer>();
        internal static List<(GameObject target, float due)> destroys = new List<(GameObject, float)>();

        public static void Load(int buildIndex)
        {
            objects.Clear();
            timers.Clear();
            destroys.Clear();
            scene = buildIndex;
            next = null;
            build(buildIndex);
        }

        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            foreach (var b in Scripts())
                if (b.enabled && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (var b in Scripts())
                if (b.enabled)
                    Call(b, "Update");
            foreach (var timer in timers.FindAll(t => t.due <= Time.time))
                if (timers.Remove(timer))
                {
                    if (timer.routine != null)
                        Resume(timer);
                    else
                        Call(timer.owner, timer.name);
                }
            foreach (var o in objects)
                foreach (var c in o.components)
                    c.Step();
            foreach (var d in destroys.FindAll(d => d.due <= Time.time))
            {
                destroys.Remove(d);
                Remove(d.target);
            }
            heldBefore = new HashSet<string>(held);
            if (next != null)
                Load(next.Value);
        }

        /// <summary>Delivers a message to every script on the object, private methods included; false when none has it.</summary>
        public static bool Send(GameObject target, string methodName, object argument = null)
        {
            var received = false;
            foreach (var c in target.GetComponents())
                if (c is MonoBehaviour b)
                    received |= Call(b, methodName, argument);
            return received;
        }

        internal static void Resume(Timer timer)
        {
            if (!timer.routine.MoveNext())
                return;
            timer.due = Time.time + ((timer.routine.Current as WaitForSeconds)?.seconds ?? 0);
            timers.Add(timer);
        }

        static List<MonoBehaviour> Scripts()
        {
            var scripts = new List<MonoBehaviour>();
            foreach (var o in objects)
                foreach (var c in o.components)
                    if (c is MonoBehaviour b)
                        scripts.Add(b);
            return scripts;
        }

        static bool Call(MonoBehaviour target, string methodName, object argument = null)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
            return method != null;
        }

        static void Remove(GameObject target)
        {
            objects.Remove(target);
            timers.RemoveAll(t => t.owner.gameObject == target);
            foreach (var child in target.transform.children)
                Remove(child.gameObject);
        }
    }
}
