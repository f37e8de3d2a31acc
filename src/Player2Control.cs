/*
 * Drives a UI element for player two from gamepad two. The left stick moves its RectTransform
 * inside about ±400 by ±250 local units, A and B spawn the fire and ice bomb prefabs at its
 * position, and X returns it to the local origin. Shot runs after Move each frame and owns
 * timeCount, which serves both as the gap between single shots and as the reload wait once five
 * bombs are out.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player2Control : MonoBehaviour {

    public GameObject iceBomb;
    public GameObject fireBomb;

    [SerializeField]
	private float speed_X;
    [SerializeField]
    private float speed_Y;
    [SerializeField]
    private float shot_Interval;
    private Vector2 anchoredPos;
    private float stock_Momentum;
    private float timeCount;
    List<GameObject> bombs;

	// Use this for initialization
	void Start () {
        timeCount = 0;
        bombs = new List<GameObject>();
    }
	
	// Update is called once per frame
	void Update () {
        Move();
        Shot();
	}

	void Move(){
        GamepadInput.GamePad.Index controllerNum = GamepadInput.GamePad.Index.Two;
        Vector2 move = GamepadInput.GamePad.GetAxis(GamepadInput.GamePad.Axis.LeftStick, controllerNum, false);
        // Each axis is tested separately, so a diagonal stick applies a horizontal and a vertical
        // step in the same frame.
        if (move.x < 0){
			MoveToLeft();
		}
		if (move.x > 0){
			MoveToRight();
		}
		
		if (move.y < 0){
			MoveToDown();
		}
		if (move.y > 0){
			MoveToUp();
		}
	
	}
    void MoveToLeft() {
        // Once the element is past -400, no translation is made and only anchoredPos.x is set. The
        // other three directions follow the same pattern with their own limits.
        if (transform.localPosition.x < -400) {
            anchoredPos.x = -400;
        } else {
            // The step is speed_X squared per second. For example, speed_X 20 gives 400 units per
            // second. The vertical moves use speed_Y in the same way.
            gameObject.GetComponent<RectTransform>().Translate(Vector2.left * speed_X * speed_X * Time.deltaTime);
        }
    }
    void MoveToRight() {
        if (transform.localPosition.x > 400) {
            anchoredPos.x = 400;
        } else {
            gameObject.GetComponent<RectTransform>().Translate(Vector2.right * speed_X * speed_X * Time.deltaTime);
        }
    }
    void MoveToDown() {
        if (transform.localPosition.y < -250) {
            anchoredPos.y = -250;
        } else {
            gameObject.GetComponent<RectTransform>().Translate(Vector2.down * speed_Y * speed_Y * Time.deltaTime);
        }
    }
    void MoveToUp() {
        if (transform.localPosition.y > 250) {
            anchoredPos.y = 250;
        } else {
            gameObject.GetComponent<RectTransform>().Translate(Vector2.up * speed_Y * speed_Y * Time.deltaTime);
        }
    }
    void Shot() {
        timeCount += Time.deltaTime;
        GamepadInput.GamePad.Index controllerNum = GamepadInput.GamePad.Index.Two;
        bool buttonFire = GamepadInput.GamePad.GetButtonDown(GamepadInput.GamePad.Button.A, controllerNum);
        bool buttonIce = GamepadInput.GamePad.GetButtonDown(GamepadInput.GamePad.Button.B, controllerNum);
        bool buttonClear = GamepadInput.GamePad.GetButtonDown(GamepadInput.GamePad.Button.X, controllerNum);
        // 最大5個まで, クールタイム2秒

        if(bombs.Count >= 5) {
            // 使い切ったらリセット
            if (timeCount > 2.0f) {
                // The fifth shot reset timeCount, so the reload ends 2 seconds after it. Clear
                // only drops the references and does not destroy the spawned bombs.
                timeCount = 0;
                bombs.Clear();
                Debug.Log("bomb.Clear");
            }
        } else if (timeCount > shot_Interval && bombs.Count < 5){
            if (buttonFire) {
                timeCount = 0;
                GameObject bomb = Instantiate(fireBomb, transform.position, Quaternion.identity);
                bombs.Add(bomb);
            }
            if (buttonIce) {
                timeCount = 0;
                GameObject bomb = Instantiate(iceBomb, transform.position, Quaternion.identity);
                bombs.Add(bomb);
            }
        }
        // This sits outside the bomb logic, so it works during the reload too.
        if (buttonClear) {
            transform.localPosition = Vector3.zero;
        }
    }

}
