// Stands in for Unity's navigation (named in namespace UnityEngine, as Unity 5 did): the ground
// is flat, so an agent walks straight at its destination and SamplePosition returns the point.
namespace UnityEngine
{
    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        /// <summary>
        /// Ignores maxDistance and areaMask and always succeeds at the source point; Unity returns
        /// false when no NavMesh point lies within maxDistance.
        /// </summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }
    }

    public sealed class NavMeshObstacle : Behaviour
    {
    }

    public sealed class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float baseOffset;
        public bool isStopped;

        bool hasDestination;
        Vector3 target;

        public Vector3 destination
        {
            get { return hasDestination ? target : transform.position; }
            set { SetDestination(value); }
        }

        public float remainingDistance
        {
            get { return hasDestination ? Flat(target - transform.position).magnitude : 0f; }
        }

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasDestination = true;
            return true;
        }

        public void Stop()
        {
            isStopped = true;
        }

        public void Stop(bool stopUpdates)
        {
            isStopped = true;
        }

        public void Resume()
        {
            isStopped = false;
        }

        static Vector3 Flat(Vector3 v)
        {
            return new Vector3(v.x, 0f, v.z);
        }

        internal override void EngineUpdate()
        {
            if (!hasDestination || isStopped)
            {
                return;
            }
            Vector3 to = Flat(target - transform.position);
            if (to.sqrMagnitude < 1e-8f)
            {
                return;
            }
            transform.rotation = Quaternion.LookRotation(to);
            // Moves at full speed straight at the target, without Unity's acceleration or pathing.
            transform.position += Vector3.MoveTowards(Vector3.zero, to, speed * Time.deltaTime);
        }
    }
}
