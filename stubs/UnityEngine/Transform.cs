// Stands in for the Unity engine's Transform: only rotation, in degrees about each axis.
namespace UnityEngine
{
    public class Transform
    {
        public Vector3 eulerAngles { get; private set; }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
        }
    }
}
