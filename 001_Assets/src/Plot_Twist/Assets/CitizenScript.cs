/*
 * Animates a citizen with a two-frame loop and switches it to a faster scared loop after a nearby
 * scare. Each frame it reads ScareScript.scare from the "scare_screen" object. If that is 1 while
 * the citizen stands between 6 units behind and 18 units ahead of the Player, isScared latches to
 * 1. Nothing in this class ever clears isScared again.
 */
using UnityEngine;

public class CitizenScript : MonoBehaviour {

    /// <summary>
    /// Multiplier on the 1.3 s frame interval; scared citizens use 0.3, which gives 0.39 s per
    /// frame.
    /// </summary>
    public float scare_speed =1;

    /// <summary>
    /// Kept at 0 or 1 because PlayerMoveScript adds it straight into its scare count.
    /// </summary>
    public int isScared = 0;
    public float timer;
    public int frame;
    public Sprite norm1;
    public Sprite norm2;
    public Sprite scare1;
    public Sprite scare2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;

        GameObject scare_effect = GameObject.Find("scare_screen");
        ScareScript sc = scare_effect.GetComponent<ScareScript>();
        if (sc.scare == 1)
        {
            if (transform.position.x >= GameObject.Find("Player").transform.position.x - 6f)
            {
                if (transform.position.x <= GameObject.Find("Player").transform.position.x + 18f)
                {
                    isScared = 1;
                }
            }
        }

        if (isScared == 1)
        {
            scare_speed = 0.3f;
        }

        // The timer resets only when a frame is swapped, so each interval is measured from the
        // last swap.
        if (timer >= 1.3f*scare_speed)
        {
            if (isScared == 0)
            {
                if (frame == 0)
                {
                    GetComponent<SpriteRenderer>().sprite = norm1;
                    timer = 0;

                    frame = 1;
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = norm2;
                    timer = 0;

                    frame = 0;
                }
            }

            if (isScared == 1)
            {
                if (frame == 0)
                {
                    GetComponent<SpriteRenderer>().sprite = scare1;
                    timer = 0;

                    frame = 1;
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = scare2;
                    timer = 0;

                    frame = 0;
                }
            }
        }
	}
}
