// Stands in for the Unity engine's AudioClip: blank, there is no sound device.
namespace UnityEngine
{
    public class AudioClip
    {
    }
}
