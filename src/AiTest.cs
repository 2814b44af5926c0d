/*
 * Moves an animated object at constant speed toward movingPoints in order, stepping to the next
 * point each time it enters a trigger tagged AiCollider. After the last point it stops and fires
 * the shoot trigger on the Animator fetched in Start.
 */
using UnityEngine;

public class AiTest : MonoBehaviour
{
    private bool isMoving;
    public float movementSpeed;
    public float rotationSpeed;
    private GameObject dest;

    public GameObject[] movingPoints;
    public int currentObjNumber;

    private Animator anim;

    // Use this for initialization
    void Start()
    {
        anim = this.gameObject.GetComponent<Animator>();
        // Set the starting variables.
        isMoving = true;
        currentObjNumber = 0;
        dest = movingPoints[currentObjNumber];
    }

    // Update is called once per frame
    void Update()
    {
        if (isMoving)
        {
            transform.position += transform.forward * movementSpeed * Time.deltaTime;
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(dest.transform.position - transform.position), rotationSpeed * Time.deltaTime);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "AiCollider")
        {
            print("triggered");

            // Removing the trigger keeps it from advancing the route twice.
            Destroy(col.gameObject);
            // With 3 points, the third AiCollider hit stops the object.
            if (currentObjNumber < movingPoints.Length - 1)
            {
                currentObjNumber++;
                dest = movingPoints[currentObjNumber];
            }
            else
            {
                isMoving = false;
                anim.SetTrigger("shoot");
            }
        }
    }
}
