using UnityEngine;

/// <summary>
/// Holds the camera yaw for its stretch of road; TruckFrontCheck calls YawAngleChange when the truck
/// enters this trigger.
/// </summary>
public class yawAngleTrigger : MonoBehaviour {
	public float yawAngle;
	
	public void YawAngleChange(){
		GameManager.mee.ChangeCamYawn(yawAngle);
	}
}
