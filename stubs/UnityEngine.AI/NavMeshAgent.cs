// Stand-in for UnityEngine.AI.NavMeshAgent (the navigation package): an agent that moves in a
// straight line toward its destination at its speed each frame; no nav mesh, no obstacles.
namespace UnityEngine.AI
{
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        public Vector3 destination;

        public float remainingDistance
        {
            get { return Vector3.Distance(transform.position, destination); }
        }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            isStopped = false;
            return true;
        }

        private void Update()
        {
            if (!isStopped)
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}
