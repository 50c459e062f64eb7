/*
 * Reports the minimap image's radius as the smaller offset of its bottom-left local corner from
 * the pivot; the RectTransform is fetched once and cached.
 */
using UnityEngine;

[RequireComponent (typeof (UnityEngine.UI.Image))]
[AddComponentMenu("MiniMap/Inner map")]
public class InnerMap : MonoBehaviour {

	private RectTransform _innerMapRect;
	public RectTransform InnerMapRect {
		get {
			if (!_innerMapRect) {
				_innerMapRect = GetComponent<RectTransform>();
			}
			return _innerMapRect;
		}
	}

	public float getMapRadius () 
	{
		Vector3[] localCorners = new Vector3[4];
		InnerMapRect.GetLocalCorners(localCorners);
		
		float mapRadius;
		// With a centred pivot this is the half of the shorter side: corner (-100, -80) gives 80.
		if (Mathf.Abs(localCorners[0].x) < Mathf.Abs(localCorners[0].y)) {
			mapRadius = Mathf.Abs(localCorners[0].x);
		} else {
			mapRadius = Mathf.Abs(localCorners[0].y);
		}

		return mapRadius;
	}
}
