/*
 * Raises GameManager's isAtGoal flag when the player enters this trigger.
 */
using UnityEngine;

public class GoalAction : MonoBehaviour {
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.tag == "Player") {
			Debug.Log ("Goal");
			GameManager.instance.isAtGoal = true;
		}
	}
}
