// A plain stand-in for the Unity engine, a host program that is not rebuilt here: only what the
// scripts call and what the start needs to lay out a scene and run frames. No renderer, no sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z);

    public struct Quaternion
    {
        /// <summary>
        /// Left all zero in this stub, unlike Unity's identity, whose w is 1.
        /// </summary>
        public static Quaternion identity;
    }

    public class Object
    {
        public static void Destroy(GameObject obj) => obj.destroyed = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy keeps the original's name and ignores the rotation, where Unity appends
            // (Clone) and applies it. Components are shallow copies here, so reference fields are
            // shared.
            var copy = new GameObject(original.name, original.components.Skip(1).Select(c => (Component)c.MemberwiseClone()).ToArray()) { tag = original.tag };
            copy.transform.position = position;
            SceneManager.objects.Add(copy);
            return copy;
        }
    }

    // Kept out of the scene, as a prefab, until added to SceneManager.objects.
    public class GameObject : Object
    {
        public string name, tag;
        public bool activeSelf = true;
        internal bool started, destroyed;
        internal readonly List<Component> components = new();
        public readonly Transform transform = new();

        public GameObject(string name, params Component[] added)
        {
            this.name = name;
            foreach (Component c in added.Prepend(transform))
            {
                c.gameObject = this;
                components.Add(c);
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only sets the flag, whereas Unity also calls OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// A method that no component has is skipped silently here, where Unity by default logs an
        /// error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
    }

    public class MonoBehaviour : Component
    {
    }

    public class Camera : Component
    {
        /// <summary>
        /// Takes the first Camera of any listed object, shown or hidden, unlike Unity, which looks
        /// for an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => SceneManager.objects.SelectMany(o => o.components.OfType<Camera>()).FirstOrDefault();
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // An axis-aligned box of the given size around its object's position.
    public class Collider2D : Component
    {
        public Vector2 size;
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class AudioSource : Component
    {
        float end;

        public bool isPlaying => Time.time < end;

        // No sound device: a clip is printed and plays for 0.5 s.
        public void Play()
        {
            Console.WriteLine("sound: " + name);
            end = Time.time + 0.5f;
        }
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public static class Input
    {
        public static bool leftButtonDown;

        public static bool GetMouseButtonDown(int button) => button == 0 && leftButtonDown;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));

        // A critically damped spring, within a tenth of the way after smoothTime.
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            float omega = 4 / smoothTime, dt = Time.deltaTime, decay = MathF.Exp(-omega * dt);
            float offset = current - target, change = currentVelocity + omega * offset;
            currentVelocity = (currentVelocity - omega * change * dt) * decay;
            return target + (offset + change * dt) * decay;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool hasQuit;

        public static void Quit() => hasQuit = true;
    }

    // Unity's player loop: one call runs one frame of the scene.
    public static class PlayerLoop
    {
        static HashSet<(Collider2D, Collider2D)> contacts = new();

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            GameObject[] shown = SceneManager.objects.Where(o => o.activeSelf).ToArray();
            foreach (GameObject o in shown.Where(o => !o.started))
            {
                o.started = true;
                o.SendMessage("Start");
            }
            foreach (GameObject o in shown)
                o.SendMessage("Update");
            foreach (Rigidbody2D body in shown.SelectMany(o => o.components.OfType<Rigidbody2D>()))
            {
                body.velocity.y -= 9.81f * deltaTime;
                body.transform.position.x += body.velocity.x * deltaTime;
                body.transform.position.y += body.velocity.y * deltaTime;
            }
            Collider2D[] boxes = shown.SelectMany(o => o.components.OfType<Collider2D>()).ToArray();
            HashSet<(Collider2D a, Collider2D b)> now = boxes.SelectMany((a, i) => boxes.Skip(i + 1).Select(b => (a, b)))
                .Where(p => (p.a.GetComponent<Rigidbody2D>() ?? p.b.GetComponent<Rigidbody2D>()) != null
                    && Math.Abs(p.a.transform.position.x - p.b.transform.position.x) * 2 < p.a.size.x + p.b.size.x
                    && Math.Abs(p.a.transform.position.y - p.b.transform.position.y) * 2 < p.a.size.y + p.b.size.y).ToHashSet();
            // Overlaps only raise messages: nothing pushes solid bodies apart, unlike Unity's 2D
            // physics.
            foreach ((Collider2D a, Collider2D b) in now.Where(p => !contacts.Contains(p)))
            {
                bool trigger = a.isTrigger || b.isTrigger;
                a.gameObject.SendMessage(trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? b : new Collision2D { gameObject = b.gameObject });
                b.gameObject.SendMessage(trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? a : new Collision2D { gameObject = a.gameObject });
            }
            contacts = now;
            SceneManager.objects.RemoveAll(o => o.destroyed);
            Input.leftButtonDown = false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly List<Action> sceneBuilders = new();
        public static readonly List<GameObject> objects = new();
        public static int activeScene;

        public static void LoadScene(int sceneBuildIndex)
        {
            objects.Clear();
            activeScene = sceneBuildIndex;
            sceneBuilders[sceneBuildIndex]();
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public Events.UnityEvent onClick = new();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}
