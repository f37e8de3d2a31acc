/*
 * In the ranking scene, pairs the i-th child Text with scores[i] and writes its rank line. scores
 * needs at least as many entries as there are Text children.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingParam : MonoBehaviour {

    GameObject rankingTitle_UI;
    Text[] records_UI;

	// Use this for initialization
	void Start () {
        if (GameManager.instance.inRankingScene) {
            int i = 0;
            records_UI = GetComponentsInChildren<Text>();
            foreach (Text record in records_UI) {
                record.text = (i+1) + "位：" + GameManager.instance.scores[i];
                i++;
            }
            rankingTitle_UI = GameObject.Find("RankingTitle");
        }

    }
}
