/*
 * Makes the press-start image pulse between two colors; in the ranking scene it stays hidden for
 * the first 2 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PressStartScript : MonoBehaviour
{
    [SerializeField]
    Color startColor;
    [SerializeField]
    Color targetColor;
    Image pressStart;
    float time;

    // Use this for initialization
    void Start ()
    {
        pressStart = GetComponent<Image>();
        if (GameManager.instance.inRankingScene) {
            // ランキング画面では2秒後に表示
            pressStart.enabled = false;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        time += Time.deltaTime;
        if (!GameManager.instance.inRankingScene || time > 2f) {
            pressStart.enabled = true;
            // PingPong over 1 gives a 2-second cycle, so at time 1.5 the color sits halfway
            // between the two.
            pressStart.color = Color.Lerp(startColor, targetColor, Mathf.PingPong(time, 1f));
        }
    }
}
