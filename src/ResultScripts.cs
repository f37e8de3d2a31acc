using UnityEngine;
using UnityEngine.UI;

public class ResultScripts : MonoBehaviour {

    [SerializeField]
    Text ResultText;
	// Use this for initialization
	void Start () {
        // 1P wins only by reaching the goal. Any other end counts as a 2P win.
        if(GameManager.instance.isAtGoal) {
            ResultText.text = "1P WIN!";
        } else {
            ResultText.text = "2P WIN!";
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
