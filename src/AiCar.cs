/*
 * Drives a car along a list of waypoint objects, but only while its currentObjectId equals the
 * wayPointsId on the WayPoints component. Each frame, Update casts a 15-unit ray forward to choose
 * between speeding up and braking, then moves forward and turns toward dest. OnTriggerEnter picks
 * the next dest from trigger names. On the last one it returns the car to the pose saved in Start.
 */
using UnityEngine;

public class AiCar : MonoBehaviour
{
    public GameObject carBody;
    public GameObject mainBody;
    public GameObject[] wheels;

    public int currentObjectId;
    public GameObject wayPoints;

    public bool isMoving;
    public float speedInc;
    public float movementSpeed;
    public float rotationSpeed;
    private GameObject dest;

    public GameObject[] movingPoints;
    public int currentObjNumber;

    public bool canDestroy;

    /// <summary>
    /// This pose is captured in Start and restored by RePosAi when the route ends.
    /// </summary>
    public Vector3 prePos;
    public Vector3 preAng;

    private float oldvalue;
    private float newValue = 1f;


    // Use this for initialization
    void Start()
    {
        prePos = this.gameObject.transform.position;
        preAng = this.gameObject.transform.eulerAngles;
        // Set the starting variables.
        isMoving = true;
        currentObjNumber = 0;
        // movingPoints needs at least one entry, or this index throws.
        dest = movingPoints[currentObjNumber];
    }

    void RePosAi()
    {
        //reset the car to its initial position/orientation
        this.gameObject.transform.position = prePos;
        this.gameObject.transform.eulerAngles = preAng;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 fwd = transform.TransformDirection(Vector3.forward) * 15;
        Debug.DrawRay(transform.position, fwd, Color.green);
        RaycastHit hit;
        if (Physics.Raycast(this.gameObject.transform.position, fwd, out hit, 15))
        {
            // Only AI or Player hits stop the car; any other hit, or no hit, keeps it moving.
            if (hit.collider.gameObject.tag == "AI" || hit.collider.gameObject.tag == "Player")
            {
                Debug.DrawRay(this.gameObject.transform.position, fwd, Color.red);
                isMoving = false;
            }
            else {
                isMoving = true;
            }
        }
        else
        {
            isMoving = true;
        }

        // Cars whose id does not match the active waypoint set neither move nor turn.
        if (currentObjectId == wayPoints.GetComponent<WayPoints>().wayPointsId)
        {
            // if moving.
            if (isMoving)
            {
                // Speed grows by 0.1 per frame while not above movementSpeed, so it can overshoot
                // by up to 0.1. With movementSpeed 1 and speedInc 0.95, it ends at 1.05.
                if (speedInc <= movementSpeed) {
                    speedInc += 0.1F;
                }
                
                for (int c = 0; c < wheels.Length; c++)
                {
                    wheels[c].transform.Rotate(Vector3.right * Time.deltaTime * 1000);
                }

            }  
            else if (!isMoving) {
                // Brakes by 0.1 per frame and clamps at zero so the car never reverses.
                if (speedInc > 0.0F) {
                    speedInc -= 0.1F;
                }
                if (speedInc <= 0.0F) {
                    speedInc = 0.0F;
                }
            }
            transform.position += transform.forward * speedInc * Time.deltaTime;
            // Turning toward dest is capped at rotationSpeed degrees per second.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(dest.transform.position - transform.position), rotationSpeed * Time.deltaTime);
        }
    }

    void OnTriggerEnter(Collider col){

        if (currentObjectId == wayPoints.GetComponent<WayPoints>().wayPointsId)
        {
            if (col.gameObject.tag == "wayPoint")
            {

                // Trigger names must parse as integers. With 4 points, a trigger named "4" ends
                // the route and resets the car, while one named "2" sets dest to movingPoints[2].
                if (int.Parse(col.gameObject.name) == movingPoints.Length)
                {
                    if (canDestroy)
                    {
                        Destroy(mainBody);
                    }
                    dest = movingPoints[0];

                    print(currentObjNumber);
                    // currentObjNumber is left as it is; only the pose and dest go back.
                    RePosAi();
                }
                else
                {
                    currentObjNumber = int.Parse(col.gameObject.name);

                    dest = movingPoints[currentObjNumber];
                }
            }

        }
       

    }
}
