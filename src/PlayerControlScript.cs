/*
 * Moves the object with the arrow keys by a fixed SPEED step each frame, so the distance covered
 * per second follows the frame rate.
 */
using UnityEngine;

public class PlayerControlScript : MonoBehaviour
{

    public Vector2 SPEED = new Vector2(0.05f, 0.05f);


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        this.Move();
    }


    void Move()
    {
        Vector2 pos = transform.position;

        // The else-if chain applies one key per frame in the order left, right, up, down, so
        // holding left and up moves only left.
        if (Input.GetKey("left"))
        {
            pos.x -= SPEED.x;
        }
        else if (Input.GetKey("right"))
        {
            pos.x += SPEED.x;
        }
        else if (Input.GetKey("up"))
        {
            pos.y += SPEED.y;
        }
        else if (Input.GetKey("down"))
        {
            pos.y -= SPEED.y;
        }

        transform.position = pos;
    }



}
