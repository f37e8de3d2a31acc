using UnityEngine;

/// <summary>
/// The bomb, with its fire or ice zone, is gone one second after it appears.
/// </summary>
public class Explosion : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy (gameObject, 1);
	}
}
