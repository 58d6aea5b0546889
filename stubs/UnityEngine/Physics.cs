// Plain stand-in for Unity's colliders and Physics.RaycastAll: a ray hits the enabled sphere
// colliders of active objects that it passes within their radius, nearest first.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;

        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction)
        {
            return Object.FindObjectsOfType<SphereCollider>()
                .Where(c => c.enabled)
                .Select(c => new RaycastHit { collider = c, distance = Vector3.Dot(c.transform.position - origin, direction) })
                .Where(h => h.distance >= 0 && Vector3.Distance(origin + direction * h.distance, h.transform.position) <= ((SphereCollider)h.collider).radius)
                .OrderBy(h => h.distance)
                .ToArray();
        }
    }
}
