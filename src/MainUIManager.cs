/*
 * Runs the round's banner and elapsed-time display. Start caches the child Text components, then
 * shows READY and GO while GameManager.instance.inCoroutine is true, which keeps the timer frozen.
 * On goal or time-up, Update starts End once; End freezes the timer again, shows FINISH and then
 * sets isEndOfMain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MainUIManager : MonoBehaviour {

    public float timeCount;
    bool inEndCoroutine = false;
    Text[] messages;
    Image[] images;
    
    IEnumerator Start() {
        timeCount = 0;
        GameManager.instance.inCoroutine = true;
        messages = GetComponentsInChildren<Text>();
        images = GetComponentsInChildren<Image>();
        // Index 1 is the banner and index 0 the timer, in the order GetComponentsInChildren
        // returns them.
        messages[1].text = "READY";
        yield return new WaitForSeconds(2);
        messages[1].text = "GO";
        yield return new WaitForSeconds(0.5f);
        messages[1].text = string.Empty;
        GameManager.instance.inCoroutine = false;
    }

	void Update () {
        // ゴールした時、時間切れした時
        if(GameManager.instance.isAtGoal || GameManager.instance.isTimeup) {
            if(!inEndCoroutine) {
                inEndCoroutine = true;
                StartCoroutine(End());
            }
        }
        if(!GameManager.instance.inCoroutine) {
            timeCount += Time.deltaTime;
        }

    }

    void FixedUpdate() {
        // One decimal place, so 12.34 seconds shows as "12.3sec".
        messages[0].text = timeCount.ToString("0.0") + "sec";
    }

    IEnumerator End() {
        GameManager.instance.inCoroutine = true;
        messages[1].text = "FINISH";
        yield return new WaitForSeconds(1.5f);
        messages[1].text = string.Empty;
        GameManager.instance.inCoroutine = false;
        GameManager.instance.isEndOfMain = true;
    }


}
