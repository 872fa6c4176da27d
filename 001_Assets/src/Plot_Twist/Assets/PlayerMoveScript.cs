/*
 * Moves the player. Any action key starts a dash by setting speed and records which of four keys
 * was pressed, and every frame speed is applied as a force, rightward or leftward by goal.
 * Touching a hide_object stops the player and compares pressed with that object's child
 * KeyScript.key. A match sets the object's isHide; a mismatch sets isError and ends the run. start
 * holds the run state: 0 before the first key, 1 while the timer runs, -1 after a failure, and -2
 * once ObjectScript reports a family object. At -2 the results screen grades the scare and speed
 * ranks.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMoveScript : MonoBehaviour {

    /// <summary>
    /// The force applied after any action key; it stays on until a hiding object sets speed back to
    /// zero.
    /// </summary>
    public float max_speed = 140f;
    public float speed;
    /// <summary>
    /// The x position at the last dash, used to shift the camera target when hiding.
    /// </summary>
    public float origx;
    public Sprite dash;
    public Sprite hide;
    /// <summary>
    /// Values 1 to 4 match KeyScript.key; Return dashes without changing this value.
    /// </summary>
    public int pressed;

    /// <summary>
    /// Negative values stop input and timing, but the force step at the end of Update still runs.
    /// </summary>
    public int start;
    public float timer;
    public int goal;

    /// <summary>
    /// The number of scared citizens needed for an S scare rank, compared against the live sum of
    /// isScared.
    /// </summary>
    public int max_scares = 10;
    public int total_scare;
    /// <summary>
    /// Time limits in seconds for the S, A and B speed ranks; any time above Bt gets C.
    /// </summary>
    public float St =25.5f;
    public float At =30.5f;
    public float Bt =40.5f;


    public Sprite s_rank;
    public Sprite a_rank;
    public Sprite b_rank;
    public Sprite c_rank;

    private AudioSource audsrc;
    public int isPlaying;
	// Use this for initialization
	void Start () {
        audsrc = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {

        if (start >= 0)
        {
            // Any of these keys dashes, and the checks below then record which key it was; if
            // several are pressed in one frame, the last matching check wins.
            if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.O) || Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.Return))
            {
                speed = max_speed;
                origx = transform.position.x;
                GetComponent<SpriteRenderer>().sprite = dash;

                // Only the first key press starts the timer.
                if (start == 0)
                {
                    start = 1;
                }
            }

            if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
            {
                pressed = 1;
            }

            if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.RightArrow))
            {
                pressed = 2;
            }

            if (Input.GetKeyDown(KeyCode.O) || Input.GetKeyDown(KeyCode.DownArrow))
            {
                pressed = 3;
            }

            if (Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.LeftArrow))
            {
                pressed = 4;
            }



        }

	    if (start == 1)
        {
            timer += Time.deltaTime;

            // Shows minutes:seconds:milliseconds; for example, a timer of 75.25 displays
            // "01:15:250".
            GameObject.Find("Timer").GetComponent<Text>().text = string.Format("{0:00}:{1:00}:{2:000}", (int)(timer / 60), (int)(timer % 60), (int)(timer * 1000f % 1000f));
        }

        if (start < 0)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                Application.LoadLevel(Application.loadedLevel);
            }

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.LoadLevel("Title");
            }
        }

        if (start == -2)
        {
            // The text grows by about 850 points per second until it reaches 180, so the last step
            // can go past 180.
            if (GameObject.Find("Timer").GetComponent<Text>().fontSize < 180)
            {
                GameObject.Find("Timer").GetComponent<Text>().fontSize += (int)(850 * Time.deltaTime);
            }

            GameObject.Find("Restart_Text").GetComponent<Text>().enabled = true;

            GameObject[] citizens;
            citizens = GameObject.FindGameObjectsWithTag("citizen");
            // The sum is rebuilt from scratch every frame from all citizen-tagged objects.
            total_scare = 0;
            foreach (GameObject cs in citizens)
            {
                CitizenScript cz = cs.GetComponent<CitizenScript>();
                total_scare += cz.isScared;
            }

            if (max_scares == total_scare)
            {
                GameObject.Find("Scare_Rank").GetComponent<SpriteRenderer>().sprite = s_rank;
            }
            // Ranks by how many scares are missing. With max_scares 10, integer division gives
            // 10/4 = 2 and 10/2 = 5, so 0 missing is S, 1–2 A, 3–5 B and 6 or more C.
            if ((max_scares - total_scare) > 0 && (max_scares - total_scare) <= max_scares / 4)
            {
                GameObject.Find("Scare_Rank").GetComponent<SpriteRenderer>().sprite = a_rank;
            }
            if ((max_scares - total_scare) > max_scares / 4 && (max_scares - total_scare) <= max_scares / 2)
            {
                GameObject.Find("Scare_Rank").GetComponent<SpriteRenderer>().sprite = b_rank;
            }
            if ((max_scares - total_scare) > max_scares / 2)
            {
                GameObject.Find("Scare_Rank").GetComponent<SpriteRenderer>().sprite = c_rank;
            }

      

            // With the defaults, up to 25.5 s is S, up to 30.5 s A, up to 40.5 s B, and anything
            // longer C; the timer only advances while start is 1, so this is the final time.
            if (timer <= St)
            {
                GameObject.Find("Speed_Rank").GetComponent<SpriteRenderer>().sprite = s_rank;
            }
            if (timer > St && timer <= At)
            {
                GameObject.Find("Speed_Rank").GetComponent<SpriteRenderer>().sprite = a_rank;
            }
            if (timer > At && timer <= Bt)
            {
                GameObject.Find("Speed_Rank").GetComponent<SpriteRenderer>().sprite = b_rank;
            }
            if (timer > Bt)
            {
                GameObject.Find("Speed_Rank").GetComponent<SpriteRenderer>().sprite = c_rank;
            }

            // The bar grows 100 per frame rather than per second, so from 0 it takes ten frames to
            // reach 1000; the ranks and labels appear only then.
            if (GameObject.Find("bg_bar").GetComponent<RectTransform>().sizeDelta.y < 1000)
            {
                GameObject.Find("bg_bar").GetComponent<RectTransform>().sizeDelta = new Vector2(2500, GameObject.Find("bg_bar").GetComponent<RectTransform>().sizeDelta.y + 100);
            }
            if (GameObject.Find("bg_bar").GetComponent<RectTransform>().sizeDelta.y >= 1000)
            {
                GameObject.Find("Speed_Rank").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("Scare_Rank").GetComponent<SpriteRenderer>().enabled = true;

                GameObject.Find("rank_label_1").GetComponent<Text>().enabled = true;
                GameObject.Find("rank_label_2").GetComponent<Text>().enabled = true;
            }


        }

        // The force is added once per frame, so the push grows with frame rate.
        if (goal == 0)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector3.right * speed);
        }
        else
        {
            GetComponent<Rigidbody2D>().AddForce(Vector3.left * speed);
        }
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "hide_object")
        {
            speed = 0;
            // Zeroing both speed and velocity stops the player dead until the next key press
            // restores speed.
            GetComponent<Rigidbody2D>().velocity = new Vector3(0,0);

            GetComponent<SpriteRenderer>().sprite = hide;

            GameObject cbase = GameObject.Find("Main Camera");
            CameraScript camera = cbase.GetComponent<CameraScript>();

            // Moves the camera target by the distance the player has covered since the last dash.
            camera.target = (cbase.transform.position.x + (transform.position.x - origx)) / 1;

            ObjectScript scr = coll.GetComponent<ObjectScript>();

            

            foreach (Transform child in coll.transform)
            {
                if (child.tag == "key")
                {
                    GameObject keySet = child.gameObject;
                    KeyScript ks = keySet.GetComponent<KeyScript>();

                    // Both checks require start to be 1, so an arrival before the first key or
                    // after a failure changes no flags.
                    if (ks.key == pressed && start == 1)
                    {
                        scr.isHide = 1;
                    }

                    if (ks.key != pressed && start == 1)
                    {
                        scr.isError = 1;

                        // isPlaying is never cleared in this class, so the failure sound plays at
                        // most once per scene load.
                        if (isPlaying == 0)
                        {
                            audsrc.Stop();
                            audsrc.Play();
                            isPlaying = 1;
                        }


                        GameObject.Find("game_over").GetComponent<SpriteRenderer>().enabled = true;
                        GameObject.Find("Restart_Text").GetComponent<Text>().enabled = true;
                        // At -1 the timer and movement input stop; only Space (restart) and Escape
                        // (Title) still act.
                        start = -1;
                    }
                }
            }
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        // Leaving clears isHide, so ObjectScript restores orig and lets its sound play again;
        // isError stays set.
        if(coll.gameObject.tag == "hide_object")
        {
             ObjectScript scr = coll.GetComponent<ObjectScript>();
             scr.isHide = 0;
        }
    }
}
