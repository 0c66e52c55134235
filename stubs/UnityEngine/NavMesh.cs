// Stand-in for the UnityEngine engine (not available here): navigation. There is no baked mesh:
// every point is on it, and an agent walks straight to its destination at its speed, one step
// each frame.
namespace UnityEngine
{
	public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance }
	public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

	public struct NavMeshHit
	{
		public Vector3 position;
	}

	public class NavMeshPath
	{
		public Vector3[] corners = new Vector3[0];
		public NavMeshPathStatus status = NavMeshPathStatus.PathInvalid;
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;
		/// <summary>
		/// maxDistance and areaMask are ignored and the call always succeeds, while Unity returns
		/// false when no mesh lies within reach.
		/// </summary>
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition };
			return true;
		}
		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.corners = new[] { sourcePosition, targetPosition };
			path.status = NavMeshPathStatus.PathComplete;
			return true;
		}
	}

	public class NavMeshObstacle : Behaviour { }

	public class NavMeshAgent : Behaviour
	{
		Vector3 _destination;
		bool hasPath;
		public float speed = 3.5f;
		public bool updateRotation = true;
		public bool isStopped;
		public ObstacleAvoidanceType obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		public Vector3 velocity { get; private set; }
		public bool isOnNavMesh { get { return isActiveAndEnabled; } }
		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, _destination) : 0f; } }

		public bool SetDestination(Vector3 target)
		{
			if (!isOnNavMesh) return false;
			_destination = target;
			hasPath = true;
			return true;
		}
		public void Stop() { isStopped = true; velocity = Vector3.zero; }
		public void Resume() { isStopped = false; }
		public bool Warp(Vector3 newPosition) { transform.position = newPosition; hasPath = false; velocity = Vector3.zero; return true; }

		// Called by the frame loop for an enabled agent on an active object.
		internal void Walk(float deltaTime)
		{
			if (!hasPath || isStopped) { velocity = Vector3.zero; return; }
			// The agent moves at full speed from the first frame and turns at once, while Unity's
			// agent accelerates, brakes and turns at its angular speed; obstacleAvoidanceType has
			// no effect here.
			Vector3 from = transform.position, to = Vector3.MoveTowards(from, _destination, speed * deltaTime);
			velocity = deltaTime > 0f ? (to - from) / deltaTime : Vector3.zero;
			transform.position = to;
			if (updateRotation && velocity.sqrMagnitude > 1E-06f) transform.rotation = Quaternion.LookRotation(new Vector3(velocity.x, 0f, velocity.z));
			if (to == _destination) velocity = Vector3.zero;
		}
	}
}
