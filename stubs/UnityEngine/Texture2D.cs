// Stands in for the Unity engine's Texture2D: blank, there is no renderer.
namespace UnityEngine
{
    public class Texture2D
    {
    }
}
