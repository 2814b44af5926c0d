// Stand-ins for the vehicle physics package's components (CarDynamics, Drivetrain, Axles,
// AxisCarController, MobileCarController) and its follow camera (CarCameras): vehicle physics is not
// rebuilt. Each is a plain MonoBehaviour that keeps what is set on it; controllers start without control.
using UnityEngine;

public class CarDynamics : MonoBehaviour
{
	public string controller;
	public void SetController(string type) { controller = type; }
}

public class Drivetrain : MonoBehaviour { }

public class Axles : MonoBehaviour { }

public class AxisCarController : MonoBehaviour
{
	public bool canControl;
}

public class MobileCarController : MonoBehaviour
{
	/// <summary>An on-screen button, drawn with the GUITexture it is given.</summary>
	public class TouchButton { public GUITexture texture; }

	public bool canControl;
	public TouchButton throttleButton = new TouchButton(), brakeButton = new TouchButton(), handbrakeButton = new TouchButton(),
		gearUpButton = new TouchButton(), gearDownButton = new TouchButton(), optionBtn = new TouchButton();
}

public class CarCameras : MonoBehaviour
{
	public static CarCameras mee;
	public Transform target;
	public float height, distance, yawAngle;

	void Start() { mee = this; }
}
