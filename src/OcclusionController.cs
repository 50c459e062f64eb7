/*
 * On start, sets the main camera's per-layer cull distances. Layer 8 is culled beyond 70 units and
 * layer 10 beyond 90; zero leaves every other layer at the far clip plane.
 */
using UnityEngine;

public class OcclusionController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float[] distances = new float[32];
		distances[8] = 70;
		distances[10] = 90;
		Camera.main.layerCullDistances = distances;
	}
}
