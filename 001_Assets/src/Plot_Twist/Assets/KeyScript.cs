/*
 * Picks a key from 1 to 4 at start and shows its sprite; the int upper bound of Random.Range is
 * exclusive. PlayerMoveScript compares key with its pressed value, where 1 to 4 stand for W/Up,
 * E/Right, O/Down and P/Left.
 */
using UnityEngine;

public class KeyScript : MonoBehaviour {

    public Sprite w;
    public Sprite e;
    public Sprite o;
    public Sprite p;

    public int key;
	// Use this for initialization
	void Start () {
        key = Random.Range(1, 5);

        switch(key)
        {
            case 1:
                GetComponent<SpriteRenderer>().sprite = w;
                break;
            case 2:
                GetComponent<SpriteRenderer>().sprite = e;
                break;
            case 3:
                GetComponent<SpriteRenderer>().sprite = o;
                break;
            case 4:
                GetComponent<SpriteRenderer>().sprite = p;
                break;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
