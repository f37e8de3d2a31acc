/*
 * Moves player one's character left and right from gamepad one, flips the sprite and drives the
 * walk animation. It also feeds temperature changes into the Template_Manage on the same object:
 * walking nudges the temperature toward slot 5, and holding X or Y heats or cools it while tinting
 * the sprite. When neither button is held, the color captured in Start is restored.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

    [SerializeField]
    public float MoveSpeed;
    public float damage;
    private Animator ani;
    private SpriteRenderer sp;
    private Color origin;

    // Use this for initialization
    void Start () {
        ani = gameObject.GetComponent<Animator>();
        sp = gameObject.GetComponent<SpriteRenderer>();
        origin = sp.material.color;
        
    }

    // Update is called once per frame
    void Update()
    {
        GamepadInput.GamePad.Index controllerNum = GamepadInput.GamePad.Index.One;
        Vector2 move = GamepadInput.GamePad.GetAxis(GamepadInput.GamePad.Axis.LeftStick, controllerNum, false);
         GamepadInput.GamepadState state = GamepadInput.GamePad.GetState(controllerNum, false);
       
        if (move.x < 0){
			Move(Vector2.left);
            sp.flipX = true;
            ani.SetBool( "walk", true );
            // Each walking frame moves the temperature one damage step toward GetTemple(5), and
            // leaves it unchanged when the two are equal. For example, 40 against 20 with damage
            // 0.5 cools to 39.5.
            if (gameObject.GetComponent<Template_Manage>().GetTemple(0) > gameObject.GetComponent<Template_Manage>().GetTemple(5)) {
                gameObject.GetComponent<Template_Manage>().SetTemple(damage, false);
            }
            else if (gameObject.GetComponent<Template_Manage>().GetTemple(0) < gameObject.GetComponent<Template_Manage>().GetTemple(5)) {
                gameObject.GetComponent<Template_Manage>().SetTemple(damage, true);
            }
        }
		if (move.x > 0){
			Move(Vector2.right);
            sp.flipX = false;
            ani.SetBool( "walk", true );
            if (gameObject.GetComponent<Template_Manage>().GetTemple(0) > gameObject.GetComponent<Template_Manage>().GetTemple(5)) {
                gameObject.GetComponent<Template_Manage>().SetTemple(damage, false);
            }
            else if (gameObject.GetComponent<Template_Manage>().GetTemple(0) < gameObject.GetComponent<Template_Manage>().GetTemple(5)) {
                gameObject.GetComponent<Template_Manage>().SetTemple(damage, true);
            }
        }
        if (move.x== 0){
            ani.SetBool( "walk", false );
        }

        // X wins over Y when both are held, and these steps stack with the walking step in the
        // same frame.
        if ( state.X ){//熱くなる
            gameObject.GetComponent<Template_Manage>().SetTemple(damage, true);
            sp.material.color = new Color(255,0,0);
        }
        else if ( state.Y ){//冷たくなる
            gameObject.GetComponent<Template_Manage>().SetTemple(damage, false);
            sp.material.color = new Color(0,0,255);
        }
        else{
            sp.material.color = origin;
        }

    }

    void Move(Vector2 move){
		transform.Translate( move * MoveSpeed * Time.deltaTime );
	}


}
