using UnityEngine;

/// <summary>
/// Health depends on the tag. At 0 or below, each size splits into the next smaller size down to
/// rocks, which just vanish.
/// </summary>
public class AsteroidControl : MonoBehaviour {

    public float AsteroidHealth;
    public float moveSpeed=25f;
    /// <summary>
    /// Each bullet takes 5, so a large asteroid needs 20 hits, a medium 10, a small 5 and a rock 1.
    /// </summary>
    private int damage = 5;// how much hit will take from collisions
    private int hit = 1;

    // We have to have a rigidboby
    // We need game objects, or prefabs of the large asteroid/ small asteroids/ rock asteroids
    public Rigidbody MediumAsteroid;
    public Rigidbody SmallAsteroid;
    public Rigidbody RockAsteroid;

    // burstspawn to manage to spawn the positions of small/medium asteroids when the larger ones are destroyed.
    // 4 medium asteroid burst spawn points on the large asteroid
    public Transform LBurst;
    public Transform LBurst1;
    public Transform LBurst2;
    public Transform LBurst3;

    // 3 small asteroid burst spawn points on the medium asteroid
    public Transform MBurst;
    public Transform MBurst1;
    public Transform MBurst2;

    // the small asteroid only needs 2 burst spawns
    public Transform SBurst;
    public Transform SBurst1;

    private GameObject newSpawn;
    public GameObject LargeOrigin;
    public GameObject MediumOrigin;
    public GameObject SmallOrigin;
    public GameObject RockOrigin;
	// Use this for initialization
	void Start () {

        // Tags not listed here keep the health set in the inspector.
        if(this.gameObject.tag == "LargeAsteroid")
        {
            AsteroidHealth = 100.0f;
        }

        if(this.gameObject.tag == "MediumAsteroid")
        {
            AsteroidHealth = 50.0f;
        }
        if (this.gameObject.tag == "SmallAsteroid")
        {
            AsteroidHealth = 25.0f;
        }
        if (this.gameObject.tag == "RockAsteroid")
        {
            AsteroidHealth = 5.0f;
        }

    }


    // hit detector method enable to determine which asteroid is hit with player bullets
    void OnTriggerEnter(Collider other)
    {
        
        if (other.gameObject.tag == "PlayerBullet")
        {
            AsteroidHealth -= damage;
        }

        if (other.gameObject.tag == "Hit")
        {
        }
        if (other.gameObject.tag == "Player")// if the player hits an asteroid, it takes much more damage than from a bullet
        {
            // 5 * 25 = 125, which is more than any starting health, so one player contact breaks
            // any size.
            AsteroidHealth -= damage*25;
        }
    }


    void Update()//uses the positions to spawn the smaller asteroids/ the 
                    // facing directions to give the smaller asteroids there own addforce 

    {
        // if a large asteroid runs out of health, destroy it
        // and spawn four medium asteroids in its place
        if (this.gameObject.tag == "LargeAsteroid" && AsteroidHealth <= 0)
        {
            // Each burst point spawns one piece at its position and pushes it along its own
            // forward with force 75. The burst points and origin objects for the tag in use must
            // all be assigned.
            newSpawn = Instantiate(MediumOrigin, new Vector3(LBurst.transform.position.x, LBurst.transform.position.y, LBurst.transform.position.z), LBurst.transform.rotation);
            newSpawn.GetComponent<Rigidbody>().AddForce(LBurst.forward * 75);

            newSpawn = Instantiate(MediumOrigin, new Vector3(LBurst1.transform.position.x, LBurst1.transform.position.y, LBurst1.transform.position.z), LBurst1.transform.rotation);
            newSpawn.GetComponent<Rigidbody>().AddForce(LBurst1.forward * 75);

            newSpawn = Instantiate(MediumOrigin, new Vector3(LBurst2.transform.position.x, LBurst2.transform.position.y, LBurst2.transform.position.z), LBurst2.transform.rotation);
            newSpawn.GetComponent<Rigidbody>().AddForce(LBurst2.forward * 75);

            newSpawn = Instantiate(MediumOrigin, new Vector3(LBurst3.transform.position.x, LBurst3.transform.position.y, LBurst3.transform.position.z), LBurst3.transform.rotation);
            newSpawn.GetComponent<Rigidbody>().AddForce(LBurst3.forward * 75);

            // One large asteroid yields 4 medium, then 12 small, then 24 rocks in total.
            Destroy(LargeOrigin);

        }

        // A medium asteroid splits into three small ones.
        if (this.gameObject.tag == "MediumAsteroid" && AsteroidHealth <= 0)
        {
            newSpawn = Instantiate(SmallOrigin, new Vector3(MBurst.transform.position.x, MBurst.transform.position.y, MBurst.transform.position.z), MBurst.transform.rotation);
            newSpawn.GetComponent<Rigidbody>().AddForce(MBurst.forward * 75);

            newSpawn = Instantiate(SmallOrigin, new Vector3(MBurst1.transform.position.x, MBurst1.transform.position.y, MBurst1.transform.position.z), MBurst1.transform.rotation);
            newSpawn.GetComponent<Rigidbody>().AddForce(MBurst1.forward * 75);

            newSpawn = Instantiate(SmallOrigin, new Vector3(MBurst2.transform.position.x, MBurst2.transform.position.y, MBurst2.transform.position.z), MBurst2.transform.rotation);
            newSpawn.GetComponent<Rigidbody>().AddForce(MBurst2.forward * 75);

            Destroy(MediumOrigin);
        }

        // A small asteroid splits into two rocks, the last tier.
        if (this.gameObject.tag == "SmallAsteroid" && AsteroidHealth <= 0)
        {
            newSpawn = Instantiate(RockOrigin, new Vector3(SBurst.transform.position.x, SBurst.transform.position.y, SBurst.transform.position.z), SBurst.transform.rotation);
            newSpawn.GetComponent<Rigidbody>().AddForce(SBurst.forward * 75);

            newSpawn = Instantiate(RockOrigin, new Vector3(SBurst1.transform.position.x, SBurst1.transform.position.y, SBurst1.transform.position.z), SBurst1.transform.rotation);
            newSpawn.GetComponent<Rigidbody>().AddForce(SBurst1.forward * 75);

            Destroy(SmallOrigin);
        }

        // Rocks spawn nothing when destroyed.
        if (this.gameObject.tag== "RockAsteroid" && AsteroidHealth <= 0)
        {
            Destroy(RockOrigin);
        }

    }
}
