/*
 * Sends a player touching this trigger back to the spawn position CharacterStatus stored in
 * GameManager.
 */
using UnityEngine;

public class DeadLine : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.tag == "Player") {
			Debug.Log ("Dead");
			collision.gameObject.transform.position = GameManager.instance.CharacterInitPosition;
		}
	}
}
