// Stands in for the Unity engine's Bounds: an axis-aligned box.
namespace UnityEngine
{
    public struct Bounds
    {
        /// <summary>
        /// Fields here; in Unity, center and extents are properties.
        /// </summary>
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.extents = new Vector3(size.x / 2, size.y / 2, size.z / 2);
        }

        public Vector3 min { get { return new Vector3(center.x - extents.x, center.y - extents.y, center.z - extents.z); } }
        public Vector3 max { get { return new Vector3(center.x + extents.x, center.y + extents.y, center.z + extents.z); } }
    }
}
