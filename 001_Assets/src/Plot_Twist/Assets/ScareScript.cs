/*
 * When Space is pressed during a run (player start 1), plays a sound and shows the attached sprite
 * for about 0.12 s. CitizenScript reads scare during that window to decide which citizens become
 * scared.
 */
using UnityEngine;

public class ScareScript : MonoBehaviour {

    public int scare;
    public float timer;
    private AudioSource audsrc;

    // Use this for initialization
    void Start () {
        audsrc = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {

        PlayerMoveScript player = GameObject.Find("Player").GetComponent<PlayerMoveScript>();

        if (Input.GetKeyDown(KeyCode.Space) && player.start == 1)
        {
            scare = 1;
            audsrc.Stop();
            audsrc.Play();
            GetComponent<SpriteRenderer>().enabled = true;
        }

        if (scare == 1)
        {
            timer += Time.deltaTime;

            // Pressing Space again mid-flash does not reset the timer, so the window still ends
            // 0.12 s after the first press.
            if (timer >= .12f)
            {
                scare = 0;
                GetComponent<SpriteRenderer>().enabled = false;
                timer = 0;
            }
        }


	}
}
