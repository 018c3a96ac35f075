// A plain stand-in for the Unity engine, written for the scripts in src/: rigidbodies, colliders
// and the two gravity settings. It runs no simulation: bodies move only where a script or the host
// moves them, and the host sends the trigger messages.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity += mode == ForceMode.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
        }

        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        public override Bounds bounds { get { return new Bounds(transform.position, new Vector3(1, 1, 1) * radius * 2); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        // True when the box around the capsule overlaps the bounds of an enabled collider of an
        // active object whose layer is in layerMask.
        public static bool CheckCapsule(Vector3 start, Vector3 end, float radius, int layerMask)
        {
            Vector3 extent = new Vector3(radius, radius, radius);
            Vector3 low = new Vector3(System.Math.Min(start.x, end.x), System.Math.Min(start.y, end.y), System.Math.Min(start.z, end.z)) - extent;
            Vector3 high = new Vector3(System.Math.Max(start.x, end.x), System.Math.Max(start.y, end.y), System.Math.Max(start.z, end.z)) + extent;
            foreach (GameObject gameObject in GameObject.scene)
            {
                if (!gameObject.activeSelf || (layerMask & 1 << gameObject.layer) == 0) continue;
                foreach (Component component in gameObject.components)
                {
                    Collider collider = component as Collider;
                    if (collider == null || !collider.enabled) continue;
                    Bounds bounds = collider.bounds;
                    Vector3 min = bounds.min;
                    Vector3 max = bounds.max;
                    if (low.x <= max.x && min.x <= high.x && low.y <= max.y && min.y <= high.y && low.z <= max.z && min.z <= high.z) return true;
                }
            }
            return false;
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }
}
