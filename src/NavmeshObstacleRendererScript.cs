/*
 * Enables the parent NavMeshObstacle while this object's renderer is visible and disables it when
 * the renderer goes off screen.
 */
using UnityEngine;

public class NavmeshObstacleRendererScript : MonoBehaviour {

	private NavMeshObstacle _navmeshObstacle;
	// Use this for initialization
	void Start () {
		_navmeshObstacle = GetComponentInParent<NavMeshObstacle>();
	}
	
	void OnBecameVisible()
	{
		_navmeshObstacle.enabled = true;
	}

	void OnBecameInvisible()
	{
		_navmeshObstacle.enabled = false;
	}
}
