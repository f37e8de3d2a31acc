/*
 * Floor that, downTime seconds after the player lands on it, turns into a trigger so it stops
 * blocking and falls away as a dynamic body.
 */
using UnityEngine;
using System.Collections;

public class DownFloorAction : MonoBehaviour {
	[SerializeField] float downTime = 1f;

	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.tag == "Player") {
			Debug.Log ("DownFloor");
			StartCoroutine ("OnDownFloor");
		}
	}

	IEnumerator OnDownFloor()
	{
		yield return new WaitForSeconds(downTime);
		GetComponent<BoxCollider2D>().isTrigger = true;
		GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Dynamic;


		// Ten pushes in one frame add up to a (0, -100) force.
		for(int i = 0; i < 10; i++) 
		{
			GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, -10));
		}


	}


}
