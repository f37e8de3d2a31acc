/*
 * Tracks the player's temperature in Templature[0] and publishes it, with a grade and a state
 * derived from it, through static fields that other scripts read. Each frame, Update applies
 * keyboard heating or cooling, refreshes the grade and state, and swaps the animator controller to
 * match. In state 2, the stick also moves the player vertically while the temperature drifts
 * toward slot 5. Slots 1 and 2 are the bounds, and slots 3 and 4 are the thresholds for states 1
 * and 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Template_Manage : MonoBehaviour{
	// Start is called before the first frame update

	public GameObject _Camera;
	public GameObject _Explosion;

	public float MoveSpeed;
	public float damage;
	/// <summary>
	/// Static members are shared by every instance, so with several of these components the last
	/// one to update wins.
	/// </summary>
	public static float NowTemple;
	[SerializeField]
	private float[] Templature = new float[5];
	public static int State;
	public static int TempleGrade;
	private Rigidbody2D rig;
	private Animator anim;
  	public RuntimeAnimatorController[] ani = new RuntimeAnimatorController[3];

	void Start()
	{
		State = 0;//気体0、固体1、液体2

		rig = gameObject.GetComponent<Rigidbody2D>();
		anim = gameObject.GetComponent<Animator>();

		// This overrides any inspector value.
		damage = 0.5f;
	}

	// Update is called once per frame
	void Update()
	{
		if ( Input.GetKey( KeyCode.Z ) ){//冷たくなる
			if(Templature[0] > Templature[1]){
				Templature[0]--;
			}
		}
		if ( Input.GetKey( KeyCode.X ) ){//熱くなる
			if(Templature[0] < Templature[2]){
				Templature[0]++;
			}
		}

		NowTemple = Templature[0];
		DecideGrade();
		State_Change();
		// ani is indexed by State, so it needs an entry for each of the three states.
		anim.runtimeAnimatorController = ani[State];

		switch (State){
			//気体状態
			case 0:
				break;
			//固体状態
			case 1:
				Solidification ();
				break;
			//液体状態
			case 2:
				Vaporization ();
				break;
			default:
				break;

		}
	}

	void State_Change(){//状態変化
		//固体
		if(Templature[0] <= Templature[3]){
			State = 1;
		}
		//液体
		else if(Templature[0] >= Templature[4]){
			State = 2;
			// Gravity is off in state 2 and set to 1 in state 0, while state 1 leaves it as it
			// was.
			rig.gravityScale = 0;
		}
		//気体
		else{
			State = 0;
			rig.gravityScale = 1;
		}
	}

	void Vaporization(){//液体状態
		GamepadInput.GamePad.Index controllerNum = GamepadInput.GamePad.Index.One;
        Vector2 move = GamepadInput.GamePad.GetAxis(GamepadInput.GamePad.Axis.LeftStick, controllerNum, false);

		if (move.y < 0){
			Move(Vector2.down);
				if (Templature[0] < Templature[5]){
					SetTemple(damage, true);
				}
				else if (Templature[0] > Templature[5]){
					SetTemple(damage, false);
				}
		}
		if (move.y > 0){
			Move(Vector2.up);
			if (Templature[0] < Templature[5]){
				SetTemple(damage, true);
			}
			else if(Templature[0] > Templature[5]){
				SetTemple(damage, false);
			}
		}
	}

	//固体状態
	void Solidification(){

	}

	public int GetState(){
		return State;
	}

	public float GetTemple(int Select){
		return Templature[Select];
	}

	/// <summary>
	/// For example, temp 0.5 added to 99.8 with an upper bound of 100 gives 100.3, which is then
	/// clamped back to 100.
	/// </summary>
	public void SetTemple(float temp, bool fire){
		if(fire == true && Templature[0] < Templature[2]){
				Templature[0] += temp;
		}
		else if(fire == false && Templature[0] > Templature[1]){
				Templature[0] -= temp;
		}

		if(Templature[0] < Templature[1]){
			Templature[0] = Templature[1];
		}
		else if(Templature[0] > Templature[2]){
			Templature[0] = Templature[2];
		}
	}

	void DecideGrade(){
		// The grade rises every 50 degrees, so 120 gives 3. Exactly 0 gives 0, and 500 or more
		// leaves the previous grade.
		if(Templature[0] == 0){
			TempleGrade = 0;
		}
		else if(Templature[0] < 50){
			TempleGrade = 1;
		}
		else if(Templature[0] < 100){
			TempleGrade = 2;
		}
		else if(Templature[0] < 150){
			TempleGrade = 3;
		}
		else if(Templature[0] < 200){
			TempleGrade = 4;
		}
		else if(Templature[0] < 250){
			TempleGrade = 5;
		}
		else if(Templature[0] < 300){
			TempleGrade = 6;
		}
		else if(Templature[0] < 350){
			TempleGrade = 7;
		}
		else if(Templature[0] < 400){
			TempleGrade = 8;
		}
		else if(Templature[0] < 450){
			TempleGrade = 9;
		}
		else if(Templature[0] < 500){
			TempleGrade = 10;
		}
	}


	void Move(Vector2 move){
		transform.Translate( move * MoveSpeed * Time.deltaTime );
	}
}
