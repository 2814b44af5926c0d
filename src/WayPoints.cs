using UnityEngine;

/// <summary>
/// Marks a waypoint route; an AiCar drives it only while its currentObjectId matches wayPointsId.
/// </summary>
public class WayPoints : MonoBehaviour {
	public int wayPointsId;
}
