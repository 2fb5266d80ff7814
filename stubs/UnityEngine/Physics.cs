// A stand-in for the Unity engine, not Unity: physics with no physics engine. A collider is flat
// ground through its position, facing its up; forces are added up, not simulated.
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
    }

    public struct WheelHit
    {
        public Vector3 point;
    }

    public class Collider : Component
    {
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 normal = transform.up;
            float facing = Vector3.Dot(normal, ray.direction);
            float distance = facing == 0 ? -1 : Vector3.Dot(normal, transform.position - ray.origin) / facing;
            if (distance < 0 || distance > maxDistance)
                return false;
            hitInfo.point = ray.origin + ray.direction * distance;
            hitInfo.normal = normal;
            return true;
        }
    }

    public class WheelCollider : Collider
    {
        public float radius = 0.5f;

        public float suspensionDistance = 0.3f;

        /// <summary>Casts along the wheel's -up, within radius + suspensionDistance, against the
        /// scene's other colliders; false when none is in reach.</summary>
        public bool GetGroundHit(out WheelHit hit)
        {
            hit = default(WheelHit);
            float reach = radius + suspensionDistance;
            bool grounded = false;
            Ray ray = new Ray(transform.position, transform.up * -1);
            foreach (Collider ground in GameObject.scene.SelectMany(g => g.components).OfType<Collider>())
                if (!(ground is WheelCollider) && ground.Raycast(ray, out RaycastHit groundHit, reach))
                {
                    reach = (groundHit.point - ray.origin).magnitude;
                    hit.point = groundHit.point;
                    grounded = true;
                }
            return grounded;
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>Stand-in only: the force and the torque about the body's position added so
        /// far.</summary>
        public Vector3 force, torque;

        public void AddForceAtPosition(Vector3 force, Vector3 position)
        {
            this.force += force;
            torque += Vector3.Cross(position - transform.position, force);
        }
    }
}
