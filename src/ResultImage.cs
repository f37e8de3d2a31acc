/*
 * Shows tex[0] when GameManager reports the goal was reached and tex[1] otherwise, so tex needs
 * both entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultImage : MonoBehaviour {

    RawImage raw;
    int i;
    [SerializeField]
    public Texture[] tex = new Texture[2];

	// Use this for initialization
	void Start () {
        raw = GetComponent<RawImage>();
        if(GameManager.instance.isAtGoal) {
            i = 0;
        } else {
            i = 1;
        }
        raw.texture = tex[i];
    }
}
