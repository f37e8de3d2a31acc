using UnityEngine;

/// <summary>
/// Destroy(this) removes only this component after one second; the GameObject stays.
/// </summary>
public class Explosion : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy (this, 1);
	}
}
