/*
 * Moves the camera at a fixed speed until it leads the Player object by 5.2 units, heading right
 * while goal is 0 and left once goal is set, and keeps z at -50.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

    public float speed = 15.2f;
    public float target;
	// Use this for initialization

    public int goal;
	void Start () {
        target = transform.position.x;
	
	}
	
	// Update is called once per frame
	void Update () {

        GameObject player = GameObject.Find("Player");
        // The camera only ever steps in the current direction; once it is far enough ahead it
        // holds still rather than moving back.
        if (goal == 0)
        {
            if (transform.position.x < player.transform.position.x+5.2f)
            {
                transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y, -50);
            }
        }
        else
        {
            if (transform.position.x >  player.transform.position.x-5.2f)
            {
                    transform.position = new Vector3(transform.position.x - speed * Time.deltaTime, transform.position.y, -50);
            } 
        }

	
	}
}
