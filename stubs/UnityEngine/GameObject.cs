// Stands in for the Unity engine's GameObject. As in Unity, a behaviour's private Awake runs when it
// is added, its private Update once a frame and its private OnDestroy when the object is destroyed;
// RunFrame is the engine's frame loop for this object.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        private readonly List<Component> components = new List<Component>();

        public Transform transform { get; } = new Transform();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            Send(component, "Awake");

            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var component in components)
            {
                if (component is T found)
                    return found;
            }

            return null;
        }

        /// <summary>
        /// Runs one frame: every behaviour's Update, then the clock moves on by Time.deltaTime.
        /// </summary>
        public void RunFrame()
        {
            foreach (var component in components.ToArray())
                Send(component, "Update");

            Time.time += Time.deltaTime;
        }

        /// <summary>
        /// Destroys the object at once, as a scene unload does: every behaviour's OnDestroy runs.
        /// </summary>
        public static void Destroy(GameObject gameObject)
        {
            foreach (var component in gameObject.components)
                Send(component, "OnDestroy");

            gameObject.components.Clear();
        }

        private static void Send(Component component, string message)
        {
            if (!(component is MonoBehaviour))
                return;

            var method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (method != null)
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
