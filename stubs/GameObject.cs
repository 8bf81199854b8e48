// Stand-in for the Unity engine API: game objects, components and the frame loop that sends
// Awake, Start, Update and collision messages and resumes coroutines. No renderer, no editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class GameObject
    {
        public string name;
        public Transform transform = new Transform();
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Adds the component and sends it Awake; the engine sends Start before its first Update.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Engine.components.Add(component);
            Engine.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal void SendToBehaviours(string message, object argument)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Send(behaviour, message, argument);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        private readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        internal bool started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Runs the routine up to its first yield now, then one step a frame after Update.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        public void StopAllCoroutines()
        {
            coroutines.Clear();
        }

        internal void ResumeCoroutines()
        {
            foreach (IEnumerator routine in coroutines.ToArray())
            {
                if (!routine.MoveNext())
                {
                    coroutines.Remove(routine);
                }
            }
        }
    }

    /// <summary>
    /// The engine's frame loop; the program that hosts the scripts calls Frame once a frame.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<Component> components = new List<Component>();

        /// <summary>
        /// One frame: Start for new behaviours, collision messages, Update, then coroutines.
        /// </summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            Component[] current = components.ToArray();
            foreach (MonoBehaviour behaviour in current.OfType<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (Rigidbody2D body in current.OfType<Rigidbody2D>())
            {
                body.SendCollisions();
            }
            foreach (MonoBehaviour behaviour in current.OfType<MonoBehaviour>())
            {
                Send(behaviour, "Update");
            }
            foreach (MonoBehaviour behaviour in current.OfType<MonoBehaviour>())
            {
                behaviour.ResumeCoroutines();
            }
            Input.EndFrame();
        }

        /// <summary>
        /// Unloads the scene: no component gets messages any more.
        /// </summary>
        public static void Clear()
        {
            components.Clear();
        }

        /// <summary>
        /// Calls the message method the script declares, public or private, if it has one.
        /// </summary>
        internal static void Send(Component target, string message, params object[] arguments)
        {
            for (Type type = target.GetType(); type != typeof(Component); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public |
                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
                    return;
                }
            }
        }
    }
}
