// Stand-in for the NavMeshSurface component (NavMeshComponents package): baking builds nothing
// visible here; the agents move straight to their destinations.
namespace UnityEngine.AI
{
    public class NavMeshSurface : MonoBehaviour
    {
        public void BuildNavMesh()
        {
        }
    }
}
