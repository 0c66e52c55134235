/*
 * Caches the required NavMeshAgent and an optional NavMeshObstacle in Awake and switches the
 * character between agent movement and having both disabled. Every toggle checks for null, so a
 * character without an obstacle is handled.
 */
using UnityEngine;

[RequireComponent (typeof (UnityEngine.NavMeshAgent))]
public class CharacterMoveTo : MonoBehaviour {
	NavMeshAgent agent;
	NavMeshObstacle obstacle;

	public NavMeshAgent GetAgent()
	{
		return agent;
	}

	public NavMeshObstacle GetObtacle()
	{
		return obstacle;
	}

	public void MakeStatic()
	{
	}

	public void MakeAgent()
	{			
		// The obstacle is disabled before the agent is enabled, so the two are never enabled
		// together.
		if (obstacle != null)
			obstacle.enabled = false;
		if (agent != null)
			agent.enabled = true;
	}

	public void Disable()
	{
		if (agent != null)
			agent.enabled = false;
		if (obstacle != null)
			obstacle.enabled = false;
	}

	void Awake()
	{
		
		agent = GetComponent<NavMeshAgent> ();
		obstacle = GetComponent<NavMeshObstacle> ();
	}

}
