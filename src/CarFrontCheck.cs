/*
 * When the player's car enters the truckTrigger, control passes from the car to the truck and
 * trailer. The car's driving components are switched off, the truck door closes and the camera
 * turns to face the truck. After three seconds, WaitForDoorClose closes the trailer door and
 * enables the camera button. It also gives the player control of the truck and trailer and resets
 * the camera yaw, height and distance.
 */
using UnityEngine;

public class CarFrontCheck : MonoBehaviour 
{
	
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
	
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.name == "truckTrigger")
		{
			GameManager.mee.car1.GetComponent<CarDynamics>().enabled = false;
			GameManager.mee.car1.GetComponent<Drivetrain>().enabled = false;
			GameManager.mee.car1.GetComponent<AxisCarController>().enabled = false;
			GameManager.mee.car1.GetComponent<Axles>().enabled = false;
			GameManager.mee.car1.GetComponent<MobileCarController>().enabled = false;
			GameManager.mee.car1.GetComponent<Rigidbody>().mass = 100.0f;
			GameManager.mee.PlayerTruckDoor.GetComponent<Animator>().enabled = true;
			GameManager.mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorClose");
			GameManager.mee.mainCamera.GetComponent<CarCameras>().target = GameManager.mee.PlayerTruck.transform;
			GameManager.mee.mainCamera.GetComponent<CarCameras>().yawAngle = 45.0f;
			// Invoke looks the method up by name, so renaming WaitForDoorClose would silently stop
			// the handover.
			Invoke("WaitForDoorClose", 3.0f);
			GameObject.Find("baseStopper").GetComponent<MeshRenderer>().enabled = false;
					// Deactivating the trigger keeps it from firing this handover again.
					GameObject.Find("truckTrigger").SetActive(false);
		}
	}
	
	public void WaitForDoorClose()
	{
		MobileControlResolution.mee.camBtn.enabled = true;
		GameManager.mee.PlayerTrailerAnim.animation.Play("doorClose");
		GameManager.mee.PlayerTruck.GetComponent<AxisCarController>().canControl = true;
		GameManager.mee.PlayerTrailer.GetComponent<AxisCarController>().canControl = true;
		GameManager.mee.PlayerTrailer.GetComponent<MobileCarController>().enabled = true;
		GameManager.mee.PlayerTruck.GetComponent<MobileCarController>().canControl = true;
		GameManager.mee.PlayerTrailer.GetComponent<MobileCarController>().canControl = true;
		
		GameManager.mee.mainCamera.GetComponent<CarCameras>().yawAngle = 0.0f;
		GameManager.mee.mainCamera.GetComponent<CarCameras>().height = 3.0f;
		GameManager.mee.mainCamera.GetComponent<CarCameras>().distance = 7.5f;
	}
		

}
