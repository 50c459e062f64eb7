/*
 * Pauses the parent NavMeshAgent while this object's renderer is off screen and resumes it when
 * the renderer is seen again; in MaxKill mode visibility leaves the agent alone, and an inactive
 * or disabled agent is never touched.
 */
using UnityEngine;

public class NavmeshAgentRendererScript : MonoBehaviour {

	private NavMeshAgent _navmeshAgent;
	// Use this for initialization
	void Start () {
		_navmeshAgent = GetComponentInParent<NavMeshAgent>();
	}
	
	void OnBecameVisible()
	{
		if (Variables._gameMode.Equals(GameManager.GameMode.MaxKill))
		{
			return;
		}

		if(_navmeshAgent.isActiveAndEnabled)
		_navmeshAgent.Resume();
	}

	void OnBecameInvisible()
	{
		if (Variables._gameMode.Equals(GameManager.GameMode.MaxKill))
		{
			return;
		}

		if (_navmeshAgent.isActiveAndEnabled)
		_navmeshAgent.Stop();
	}
}
