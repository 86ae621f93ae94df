/*
 * Moves the player's Rigidbody2D sideways toward the touch or mouse x, clamped to a rectangle, and
 * triggers skill 0 in either the main or the battle game. Movement waits for the first press, then
 * runs only while Touching is set; Touching_ sets it and Outing_ clears it.
 */
using UnityEngine;

[System.Serializable]
public class Done_Boundary
{
    /// <summary>
    /// Limits for the body's position: x between xMin and xMax, y between zMin and zMax.
    /// </summary>
    public float xMin, xMax, zMin, zMax;
}

public class Done_PlayerController : MonoBehaviour
{
    public bool inBattle;
    public float speed;
    public float tilt;
    public Done_Boundary boundary;
    private float target_x;
    private float screen_width;
    private float half_height;
    private bool StartPlayer;
    public GameObject EF_ELECT_SHOT;
    public int movespeed;

    public bool Touching = false;

    void Start()
    {
        StartPlayer = false;
        screen_width = Screen.width;
        half_height = Screen.height / 2f;
        Touching = false;
        EF_ELECT_SHOT.SetActive(false);
    }

    void ElectShot_Charged()
    {
        EF_ELECT_SHOT.SetActive(true);
    }

    void ElectShot_Shotted()
    {
        EF_ELECT_SHOT.SetActive(false);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !StartPlayer)
            StartPlayer = true;
    }

    private void FixedUpdate()
    {
        if (StartPlayer && Touching)
        {
            // Maps mouse x onto -movespeed to movespeed: on a 1080-wide screen, x 810 with
            // movespeed 2 gives (810 - 540) / 540 * 2 = 1. The body then gets a quarter of the
            // remaining gap per step, times speed.
            target_x = ((Input.mousePosition.x - screen_width * 0.5f) / (screen_width * 0.5f)) * movespeed;
            float move_x = (target_x - transform.position.x) * 0.25f;
            Vector3 vec = new Vector3(move_x, 0f, 0f);
            // Only a press in the lower half of the screen drives motion. A press in the upper
            // half stops the body, and an x outside the screen keeps the previous velocity.
            if ((Input.mousePosition.x >= 0 && Input.mousePosition.x <= screen_width) && Input.mousePosition.y <= half_height)
                GetComponent<Rigidbody2D>().velocity = (vec * speed);
            else if (Input.mousePosition.y > half_height)
                GetComponent<Rigidbody2D>().velocity = (vec * 0f);

            GetComponent<Rigidbody2D>().position = new Vector2(Mathf.Clamp(GetComponent<Rigidbody2D>().position.x, boundary.xMin, boundary.xMax), Mathf.Clamp(GetComponent<Rigidbody2D>().position.y, boundary.zMin, boundary.zMax));
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }
    }

    void OnTriggerEnter(Collider other)
    {
    }

    void Outing_()
    {
        Touching = false;
    }

    void Touching_()
    {
        Touching = true;
    }

    void toskill_0()
    {
        if (!inBattle)
            GameScript_Main.instance.skill0();
        else if (inBattle)
            GameScript_Battle_Game.instance.skill0();
    }
}
