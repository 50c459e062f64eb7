// Stands in for Unity's physics components and contact data. Nothing is simulated: colliders and
// bodies hold what the code sets, and contacts are made by the start and tests (engine-only
// constructors of Collision and ControllerColliderHit) and delivered with Engine.Send.
namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public sealed class MeshCollider : Collider
    {
    }

    public sealed class CapsuleCollider : Collider
    {
    }

    public sealed class CharacterController : Collider
    {
        public Vector3 center;

        public void Move(Vector3 motion)
        {
            if (isActiveAndEnabled)
            {
                transform.position += motion;
            }
        }
    }

    public sealed class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collision
    {
        public Collision(Collider other)
        {
            collider = other;
        }

        public Collider collider { get; }
        public GameObject gameObject => collider != null ? collider.gameObject : null;
        public Transform transform => collider != null ? collider.transform : null;
    }

    public class ControllerColliderHit
    {
        public ControllerColliderHit(Collider other)
        {
            collider = other;
        }

        public Collider collider { get; }
        public GameObject gameObject => collider != null ? collider.gameObject : null;
        public Transform transform => collider != null ? collider.transform : null;
    }
}
