using UnityEngine;

public class AIsfire : MonoBehaviour {

    // We need to know where our player is and measure the distance between the player and the AI fighter

    public Transform Player;
    public float AIHealth;

    private int damage = 10; // bullet strength

    public GameObject badShip;
    public GameObject shot;
    public GameObject shotSpawn;
    public float accuracy;
    public int AISpeed;

    public float fireRate;

    public float accuracyX, accuracyY, accuracyZ;
    private AI _AI;

    public float nextFire;
    public float pDist;
    private bool moving;

    // Use this for initialization
    void Start () {
        // An object tagged Player must exist when this starts.
        Player = GameObject.FindWithTag("Player").transform; // finding the player by its tag 

        if (this.gameObject.tag == "Enemy")
        {
            // Only Enemy-tagged objects get this value. Others keep the health set in the
            // inspector.
            AIHealth = 10.0f;
        }

    }


    void OnTriggerEnter(Collider other) // player bullets reduce the health of the enemy
    {
        if (other.gameObject.tag == "PlayerBullet")
        {
            // With 10 health and 10 damage per bullet, one player bullet brings an Enemy to 0.
            AIHealth -= damage;
        }
    }


    // Update is called once per frame
    void Update () {

        pDist = Vector3.Distance(Player.position, transform.position); // distance between the player and Ai

        // Finding out distance between AI and player
        // when far away the AI flies toward the player at full speed,
        // within 150.0f it keeps closing in and stops at 20.0f distance away

        if (pDist >= 150f) // distance
        {
            transform.LookAt(Player);
            moving = true;
            AISpeed = 200;
            GetComponent<Rigidbody>().velocity = transform.forward * AISpeed; // speed of enemy and direction 
        }
        // At exactly 150 both branches run in the same frame.
        if (pDist <= 150f)
        {
            transform.LookAt(Player); // Ai facing the player
                                      // shooting capability for enemies
            if (pDist <= 50f && Time.time > nextFire) 
            {
                accuracyX = Random.Range(-accuracy, accuracy);
                accuracyY = Random.Range(-accuracy, accuracy);
                accuracyZ = Random.Range(-accuracy, accuracy);
                // After the first shot, the approach speed stays 5 until the player is 150 or more
                // away again.
                AISpeed = 5; 
                // For example, a fireRate of 0.5 allows at most two shots per second.
                nextFire = Time.time + fireRate;
                // Each axis gets a random tilt of up to accuracy degrees either way. With accuracy
                // 0 the shot flies straight along shotSpawn.
                shotSpawn.transform.localRotation = Quaternion.Euler(accuracyX, accuracyY, accuracyZ);
                GameObject clone = Instantiate(shot, shotSpawn.transform.position, shotSpawn.transform.rotation);
                clone.GetComponent<Rigidbody>().AddForce(clone.transform.forward * 2000);
            }

            if (pDist >= 20f) // keep closing in on the player
            {
                moving = true;
                GetComponent<Rigidbody>().velocity = transform.forward * AISpeed;
            }
            else if (moving)
            {
                // The moving flag makes the velocity reset happen only once after coming within
                // 20.
                moving = false;
                GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
            }

  
        }

       

        if(this.gameObject.tag =="Enemy" && AIHealth <= 0) // killing AI fighters game object/enemy is destroyed with 0 or less health
        {
            Destroy(badShip);
            Debug.Log("Dead"); // will say "Dead" in console as a confirmation of the enemy is destroying
        }


    }

    void StayAway()
    {
        
    }


    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
        }
    }


}
