using UnityEngine;

public class FolowCameraScript : MonoBehaviour {

    public float offset=1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        GameObject cbase = GameObject.Find("Main Camera");
        // Follows the camera's x scaled by offset. An offset of 1 tracks exactly, and 0.5 moves
        // half as far.
        transform.position = new Vector3(cbase.transform.position.x*offset, transform.position.y, transform.position.z);
	}
}
