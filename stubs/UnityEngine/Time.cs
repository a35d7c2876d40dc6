// Stands in for the Unity engine's Time: each frame that GameObject.RunFrame runs lasts deltaTime.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get { return 1f / 60f; } }
    }
}
