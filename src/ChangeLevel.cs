using UnityEngine;
using UnityEngine.SceneManagement;


// Used to change the scene via a function call or a trigger
public class ChangeLevel : MonoBehaviour {

    // the scene to load
    public string LevelToLoad;
    
    


	// Use this for initialization
	void Start () {
        
	}


    // Helper Manager function
    public void changeScene()
    {
        // LevelToLoad must name a scene included in the build, or loading fails.
        SceneManager.LoadScene(LevelToLoad);

    }
    /// <summary>
    /// Loads the scene when the player enters the trigger.
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        // If my game tag has the name Player.. then i'm going to 
        // switch the scene
        if(other.tag =="Player")
        {
            // The tag checked is the one on the entering collider's object.
            SceneManager.LoadScene(LevelToLoad);
        }
    }
	// Update is called once per frame
	void Update(){
      

    }
}
