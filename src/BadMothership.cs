using UnityEngine;

/// <summary>
/// Keeps this ship near the object tagged MotherShip, which must exist when this starts.
/// </summary>
public class BadMothership : MonoBehaviour {

    //We need to know the location of the mothership, which we will be sticking to
    // a certain distance with
    public Transform MotherShip;

    // AI fighter bullets
    public GameObject shot;
    public GameObject shotSpawn;
    public float accuracy;

    public int AISpeed;

    public float fireRate;
    // random aiming offsets around the X,Y,Z axes
    public float accuracyX, accuracyY, accuracyZ;

    private AI _AI;

    public float nextFire;
    public float pDist;
    private bool moving;

	// Use this for initialization
	void Start () {

        // We want to find the object tagged MotherShip
        // and set the variable MotherShip equal to its transform
        // so we can get the coordinates -- X, Y, Z

        MotherShip = GameObject.FindWithTag("MotherShip").transform;

    }
	
	// Update is called once per frame
	void Update () {

        // Finding out distance between this ship and the mothership
        // if it is too far away, we fly toward it

        pDist = Vector3.Distance(MotherShip.position, transform.position);

        // Below 500 it flies on only while still closing in, and stops once nearer than 470.
        if (pDist >= 500f || moving)
        {
            transform.LookAt(MotherShip);
            moving = true;
            // The speed is set back to 250 on every frame the ship is 500 or more away.
            AISpeed = 250; // speed
            GetComponent<Rigidbody>().velocity = transform.forward * AISpeed;

            if (pDist >= 470f)
            {
                moving = true;
                GetComponent<Rigidbody>().velocity = transform.forward * AISpeed;
            }
            else if (moving)
            {
                moving = false;
                GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
            }


        }

        




    }

    void StayAway()
    {

    }


    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
        }
    }
}
