/*
 * Shows orig, then 1.1 s into each 1.3 s cycle picks one of two blink sprites at random for the
 * remaining 0.2 s, then returns to orig.
 */
using UnityEngine;

public class FamilyScript : MonoBehaviour {

    public float timer;
    public int blink;
    public Sprite orig;
    public Sprite blink1;
    public Sprite blink2;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;

        if (timer >= 1.1f && blink == 0)
        {
            // Integer Random.Range excludes its upper bound, so this gives 1 or 2; the blink == 0
            // check keeps that choice fixed for the rest of the cycle.
            blink = Random.Range(1, 3);
        }

        if (timer >= 1.3f)
        {
            blink = 0;
            timer = 0;
        }

        if (blink == 1)
        {
            GetComponent<SpriteRenderer>().sprite = blink1;
        }

        if (blink == 2)
        {
            GetComponent<SpriteRenderer>().sprite = blink2;
        }

        if (blink == 0)
        {
            GetComponent<SpriteRenderer>().sprite = orig;
        }
	}
}
