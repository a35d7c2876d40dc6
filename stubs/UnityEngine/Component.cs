// Stands in for the Unity engine's Component.
namespace UnityEngine
{
    public class Component
    {
        internal GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }
}
