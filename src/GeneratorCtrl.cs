using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Each generator carries this script. Gen1 to Gen4 and Genp1 to Genp4 are the generators and their
/// power plants, and each instance acts only on the one matching its own tag. Every instance's
/// Start switches all eight on again.
/// </summary>
public class GeneratorCtrl : MonoBehaviour {

    public float StartHealth;
    public float GameHealth;
    // We are grabbing the first bases generators
    public GameObject Gen1;
    public GameObject Gen2;
    public GameObject Gen3;
    public GameObject Gen4;

    public GameObject Genp1;
    public GameObject Genp2;
    public GameObject Genp3;
    public GameObject Genp4;

    public float Gen1Health;
    public float Gen2Health;
    public float Gen3Health;
    public float Gen4Health;

    public string Victory;

    private int damage = 10;
    private int GameDamage = 10;


    // Use this for initialization
    void Start () {


        GameHealth = 40;

        // Activate the Geneartors and thier respective cores 
        Gen1.SetActive(true);
        Gen2.SetActive(true);
        Gen3.SetActive(true);
        Gen4.SetActive(true);

        Genp1.SetActive(true);
        Genp2.SetActive(true);
        Genp3.SetActive(true);
        Genp4.SetActive(true);

        // This is the short listed code for setting up generator starthealth levels so
        // we can control how much health we want it to lose per bullet impact
        if (this.gameObject.tag == "Gen1")
        {
            // With 10 damage per bullet, 40 health means four player bullets shut a generator
            // down.
            StartHealth = 40.0f;
        }
        

        if (this.gameObject.tag == "Gen2")
        {
            StartHealth = 40.0f;
        }
        

        if (this.gameObject.tag == "Gen3")
        {
            StartHealth = 40.0f;
        }
        

        if (this.gameObject.tag == "Gen4")
        {
            StartHealth = 40.0f;
        }
    }

    // Checks everytime something enters the trigger
    void OnTriggerEnter(Collider other)
    {
        // the generator will lose health per bullet
        if (other.tag =="PlayerBullet")
        {
            StartHealth -= damage;
        }
    }

    void Hurt()
    {
        // We are checking the tag to see which generator
        // gets destroyed, up to four gens
        // also, when we destroy the generator
        // we also must deactivate its POWERPLANT
        if (this.gameObject.tag == "Gen1" && StartHealth <=0)
        {
            Gen1.SetActive(false);
            Genp1.SetActive(false);
            // The reference is cleared after shutdown so the victory check below treats this
            // generator as gone.
            Gen1 = null;
        }

        if (this.gameObject.tag == "Gen2" && StartHealth <= 0)
        {
            Gen2.SetActive(false);
            Genp2.SetActive(false);
            Gen2 = null;

        }

        if (this.gameObject.tag == "Gen3" && StartHealth <= 0)
        {
            Gen3.SetActive(false);
            Genp3.SetActive(false);
            Gen3 = null;

        }

        if (this.gameObject.tag == "Gen4" && StartHealth <= 0)
        {
            Gen4.SetActive(false);
            Genp4.SetActive(false);
            Gen4 = null;

        }

        // Load the victory scene once all four generators are cleared or shut down
        if (!(Gen1 && Gen1.activeSelf) && !(Gen2 && Gen2.activeSelf) && !(Gen3 && Gen3.activeSelf) && !(Gen4 && Gen4.activeSelf))
        {
            SceneManager.LoadScene(Victory);
            

        }

        }




    // Checks the generators once per frame
    void Update () {
	   


            // Shutdown and the victory check run here rather than in OnTriggerEnter, so they are
            // rechecked every frame.
            Hurt();


    }
}
