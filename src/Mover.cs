/*
 * Moves the object up and down at speed units per second, turning back once it passes y = 3 or
 * drops below y = 0.5.
 */
using UnityEngine;

public class Mover : MonoBehaviour {
	public float speed;

	private Vector3 MovingDirection = Vector3.up;

	void FixedUpdate()
	{
		gameObject.transform.Translate (MovingDirection * Time.fixedDeltaTime * speed);
		if (gameObject.transform.position.y > 3) {
			MovingDirection = Vector3.down;
		} else if (gameObject.transform.position.y < 0.5) {
			MovingDirection = Vector3.up;
		}
	}
}
