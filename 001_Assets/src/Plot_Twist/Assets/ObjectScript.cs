/*
 * Sets a hiding spot's look and effects from flags that PlayerMoveScript's trigger handlers write.
 * isHide is set when the player arrives with the right key, and isError when the key is wrong.
 * While hiding it plays its sound once and shows the hide sprite, unless isFamily is set, and it
 * hides its own key icons. A goal object also reveals every key-tagged sprite and sends the player
 * and camera leftward. A family object sets the player's start to -2, which opens the results
 * screen, while an error shows the error sprite and lets Space reload the scene.
 */
using UnityEngine;

public class ObjectScript : MonoBehaviour {

    public Sprite orig;

    public int isError;
    public Sprite error;

    public Sprite hide;
    public int isHide;

    /// <summary>
    /// Compared with exactly 1, so only that value marks the goal.
    /// </summary>
    public float isGoal;
    public int isFamily;
	// Use this for initialization

    private AudioSource audsrc;
    public int isPlaying;

	void Start () {
        audsrc = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {

        if (isHide == 1)
        {
            // isPlaying makes the sound play once per hide; it is cleared only after both isHide
            // and isError are back to 0.
            if (isPlaying == 0)
            {
                audsrc.Stop();
                audsrc.Play();
                isPlaying = 1;
            }

            if (isFamily == 0)
            {
                GetComponent<SpriteRenderer>().sprite = hide;
            }

            if (isGoal == 1)
            {
                GameObject[] gb;
                // This search covers key children of every hiding object, and it runs before the
                // child loop below, so this object's own icons end up hidden again in the same
                // frame.
                gb = GameObject.FindGameObjectsWithTag("key");
                foreach(GameObject y in gb)
                {
                    SpriteRenderer g = y.GetComponent<SpriteRenderer>();
                    
                        g.enabled = true;
                    
                }
                GameObject.Find("Player").transform.rotation = new Quaternion(0, -180, 0, 0);
                PlayerMoveScript player1 = GameObject.Find("Player").GetComponent<PlayerMoveScript>();
                // With goal set on both player and camera, the player's force and the camera's
                // travel switch to the left.
                player1.goal = 1;

                GameObject cameras = GameObject.Find("Main Camera");
                CameraScript camera = cameras.GetComponent<CameraScript>();
                camera.goal = 1;
            }

            foreach (Transform child in gameObject.transform)
            {
                if (child.tag == "key")
                {
                    SpriteRenderer c1 = child.GetComponent<SpriteRenderer>();
                    
                        c1.enabled = false;
                    
                }
            }

            if (isFamily == 1)
            {
                PlayerMoveScript player = GameObject.Find("Player").GetComponent<PlayerMoveScript>();
                player.start = -2;
            }
        }

        if (isError == 1)
        {

            if (Input.GetKeyDown(KeyCode.Space))
            {
                Application.LoadLevel(Application.loadedLevel);
            }

            GetComponent<SpriteRenderer>().sprite = error;
            foreach (Transform child in gameObject.transform)
            {
                if (child.tag == "key")
                {
                    SpriteRenderer c1 = child.GetComponent<SpriteRenderer>();
                    
                        c1.enabled = false;
                    
                }
            }
        }

        // Family objects keep whatever sprite they last had, because orig is never restored for
        // them.
        if (isError == 0 && isHide == 0 && isFamily == 0)
        {
            GetComponent<SpriteRenderer>().sprite = orig;
        }

        // Clearing isPlaying here lets the sound play again on the next hide.
        if (isError == 0 && isHide == 0)
        {
            isPlaying = 0;
        }
	
	}
}
