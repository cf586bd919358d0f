using UnityEngine;

/// <summary>
/// Moves between child waypoints of MasterWaypoint, or between the inspector's waypoints array when
/// no master is given.
/// </summary>
public class AI : MonoBehaviour {
    public GameObject MasterWaypoint;
    public Transform[] waypoints;
    public int MoveSpeed;


    private int randomway;
    // We are going to have two states for our AI enemy
    private AI_State Mystate;

    private enum AI_State {
        flying,
        attacking
    }

    // Use this for initialization
    void Start () {

        Mystate = AI_State.flying;

        // Will check if we have the MasterWayPoint, if we do, we'll get the transforms of the children and store their position
        if (MasterWaypoint != null){
            // The result starts with MasterWaypoint's own Transform, so usable waypoint indices
            // begin at 1.
            waypoints = MasterWaypoint.GetComponentsInChildren<Transform>();
        }
 
        // The upper bound is exclusive. Index 0 is skipped only when it is the master's own Transform.
        randomway = Random.Range(MasterWaypoint != null ? 1 : 0, waypoints.Length); // where to move next
	}
	
	// Movement runs in the fixed update
	void FixedUpdate () {
		switch(Mystate){
            case AI_State.flying:

                // Once we are closer than 0.95f to the current waypoint
                // we pick a new random one. Index 0 is skipped when it is the
                // master waypoint itself.
                if(Vector3.Distance(transform.position,waypoints[randomway].transform.position) < 0.95f){
                    randomway = Random.Range(MasterWaypoint != null ? 1 : 0, waypoints.Length);
                }

                // We need it to point into the direction between our object
                // and the waypoint
                transform.LookAt(waypoints[randomway].transform.position);


                // We just move the enemy fighter forward until they come to the waypoint and
                // repeat
                transform.position += transform.forward * MoveSpeed * Time.deltaTime; 

                break;
            
            case AI_State.attacking: break; // We don't want it to do anything for now
            

        }
	}
}
