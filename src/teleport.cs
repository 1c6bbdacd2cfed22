/*
 * Once a collider tagged teleport enters this trigger, the next Update moves target to the exit's
 * x and y, keeps its z, and clears the flag.
 */
using UnityEngine;

public class teleport : MonoBehaviour {

    public Transform target;
    public Transform exitTeleport;
    bool tel;

	void Start () {
	
	}
	
	void Update ()
    {
	   if (tel)
       {
           target.transform.position = new Vector3(exitTeleport.transform.position.x, exitTeleport.transform.position.y, target.transform.position.z);
           tel = false;
       }
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "teleport")
            tel = true;
    }

    void OnTriggerExit(Collider col)
    {
        
    }
}
