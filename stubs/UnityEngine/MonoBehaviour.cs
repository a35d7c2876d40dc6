// Stands in for the Unity engine's MonoBehaviour: GameObject sends it Awake and Update by name.
namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
    }
}
