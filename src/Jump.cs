/*
 * Gives the player one jump at a time: pad One's A button or the Up arrow applies the Jumping
 * force once, and another jump is allowed only after the player touches an object tagged Floor.
 */
using UnityEngine;
using GamepadInput;

public class Jump : MonoBehaviour
{
    [SerializeField]
    bool JumpFlag;
    Rigidbody2D rig;
    [SerializeField]
    Vector2 Jumping = new Vector2();

    // Use this for initialization
    void Start()
    {
        JumpFlag = false;
        rig = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        GamePad.Index playerindex = GamePad.Index.One;
        bool aButton = GamePad.GetButtonDown(GamePad.Button.A, playerindex);
        // Both inputs are blocked while Template_Manage.State is 2, and JumpFlag stops a second
        // jump in mid-air.
        if (aButton && !JumpFlag && Template_Manage.State != 2)
        {
            rig.AddForce (Jumping);
            JumpFlag = true;
        }
        if (Input.GetKeyDown(KeyCode.UpArrow) && !JumpFlag && Template_Manage.State != 2)
        {
            rig.AddForce (Jumping);
            JumpFlag = true;
        }
    }
    void OnCollisionEnter2D(Collision2D hit)
    {
        if (hit.gameObject.tag == "Floor")
        {
            JumpFlag = false;
        }
    }

    void OnCollisionExit2D(Collision2D hit)
    {
        if (hit.gameObject.tag == "Floor")
        {
        }
    }
}
