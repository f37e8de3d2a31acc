/*
 * Runs the round's banner and a countdown gauge. The banner is messages[0], and images[1] drains
 * from full to empty over timeLimit seconds while its color shifts. Time advances only while
 * GameManager.instance.inCoroutine is false, so the READY/GO and FINISH pauses do not drain the
 * gauge. When the gauge is empty, FixedUpdate sets isTimeup, and the next Update turns that into a
 * single run of End.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MainUIManager2 : MonoBehaviour {

    [SerializeField]
    float timeLimit;
    [SerializeField]
    Color startColor;
    [SerializeField]
    Color midColor;
    [SerializeField]
    Color endColor;
    [SerializeField]
    Color flashingColor;

    bool inEndCoroutine = false;
    public float timeCount;
    Text[] messages;
    Image[] images;
    
    IEnumerator Start() {
        timeCount = 0;
        GameManager.instance.inCoroutine = true;
        messages = GetComponentsInChildren<Text>();
        images = GetComponentsInChildren<Image>();
        messages[0].text = "READY";
        yield return new WaitForSeconds(2);
        messages[0].text = "GO";
        yield return new WaitForSeconds(0.5f);
        messages[0].text = string.Empty;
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
        // For example, timeLimit 60 and timeCount 45 give a fill of 0.25.
        images[1].fillAmount = 1 - timeCount / timeLimit;
        // Up to 80% of the limit, the color moves from startColor toward midColor by the elapsed
        // fraction.
        if (timeCount / timeLimit <= 0.8f) {
            images[1].color = Color.Lerp(startColor, midColor, timeCount / timeLimit);
        } else if(timeCount / timeLimit > 0.8f) {
            // Past 80%, the base color moves from midColor toward endColor and is blended with
            // flashingColor by PingPong of timeCount squared over three, so the flashing speeds up
            // as time runs.
            images[1].color = Color.Lerp(
                Color.Lerp(midColor, endColor, timeCount / timeLimit),
                flashingColor,
                Mathf.PingPong(timeCount*timeCount/3, 1f));
        }

        // timeCount only grows, so once it reaches timeLimit this condition holds on every later
        // physics step.
        if (images[1].fillAmount <= 0) {
            GameManager.instance.isTimeup = true;
        }
    }

    IEnumerator End() {
        GameManager.instance.inCoroutine = true;
        messages[0].text = "FINISH";
        yield return new WaitForSeconds(1.5f);
        messages[0].text = string.Empty;
        GameManager.instance.inCoroutine = false;
        GameManager.instance.isEndOfMain = true;
    }


}
