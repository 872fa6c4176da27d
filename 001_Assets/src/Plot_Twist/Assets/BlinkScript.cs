/*
 * Runs the title screen. Escape quits or backs out of level picking, Enter opens the level picker
 * or loads the chosen scene, and the arrow keys cycle the choice. Meanwhile the attached sprite
 * keeps swapping to a closed frame for a short blink. The field level doubles as menu state: 0 is
 * the "PRESS ENTER" screen and 1 to maxlevel name a level. UI objects are looked up by name every
 * frame, so those names must exist in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlinkScript : MonoBehaviour {

    /// <summary>
    /// Seconds into the current blink cycle; it restarts from 0 once it reaches 2.3.
    /// </summary>
    public float timer;
    /// <summary>
    /// 1 while the closed sprite should show, 0 otherwise.
    /// </summary>
    public int blink;

    /// <summary>
    /// Highest selectable level; the arrows wrap between 1 and this value, while Enter only maps
    /// levels 1 and 2 to scenes.
    /// </summary>
    public int maxlevel = 2;

    public Sprite closed;
    public Sprite orig;

    public int level;
    /// <summary>
    /// Becomes 1 once a load starts and is never cleared here, which freezes arrow input for the
    /// rest of this scene.
    /// </summary>
    public int selected;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // At level 0 there is nothing to back out of, so Escape quits instead.
            if (level == 0)
            {
                Application.Quit();
            }
            else
            {
                GameObject.Find("Restart_Text").GetComponent<Text>().text = "PRESS ENTER";
                GameObject.Find("LevelName").GetComponent<Text>().enabled = false;
                GameObject.Find("left").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("right").GetComponent<SpriteRenderer>().enabled = false;
                level = 0;
            }
        }

        if(Input.GetKeyDown(KeyCode.Return))
        {
            if (level > 0)
            {
                // Setting selected first keeps the picker block below from overwriting the loading
                // message with the level name later this frame.
                selected = 1;
                GameObject.Find("LevelName").GetComponent<Text>().text = "L O A D I N G    P L E A S E    W A I T";
                GameObject.Find("left").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("right").GetComponent<SpriteRenderer>().enabled = false;
                switch (level)
                {
                    case 1:
                        Application.LoadLevel("Tutorial");
                        break;
                    case 2:
                        Application.LoadLevel("Level1");
                        break;
                }
            }
            else
            {
                GameObject.Find("Restart_Text").GetComponent<Text>().text = "PICK A LEVEL";
                GameObject.Find("LevelName").GetComponent<Text>().enabled = true;
                GameObject.Find("left").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("right").GetComponent<SpriteRenderer>().enabled = true;
                // Opening the picker always starts at level 1.
                level = 1;
            }
        }

        if (level > 0 && selected == 0)
        {
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                level--;
                // Wraps leftward: from level 1, the decrement gives 0, which becomes maxlevel (2
                // by default).
                if (level == 0)
                {
                    level = maxlevel;
                }
            }

            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                level++;
                // Wraps rightward: with maxlevel 2, level 2 steps to 3 and becomes 1.
                if (level > maxlevel)
                {
                    level = 1;
                }
            }

            // The name is rewritten every frame while picking, not only when a key is pressed.
            switch (level)
            {
                case 1:
                    GameObject.Find("LevelName").GetComponent<Text>().text = "C I T Y    B L O C K";
                    break;
                case 2:
                    GameObject.Find("LevelName").GetComponent<Text>().text = "S U B U R B ' S    E D G E";
                    break;
                default:
                    break;
            }
        }

        timer += Time.deltaTime;

        // One cycle shows orig for 2.2 s, then closed until 2.3 s, then the timer restarts.
        if (timer >= 2.2f)
        {
            blink = 1;
        }

        if (timer >= 2.3f)
        {
            blink = 0;
            timer = 0;
        }

        if (blink == 1)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = closed;
        }

        if (blink == 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = orig;
        }
	}
}
