using UnityEngine;

/// <summary>
/// Keeps the reflection probe at the main camera mirrored across y = 0, re-rendered every frame.
/// </summary>
public class RealtimeReflection : MonoBehaviour {
	private ReflectionProbe probe;

	// Use this for initialization
	void Awake () {
		probe = GetComponent<ReflectionProbe> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Needs a tagged main camera; only y is negated.
		probe.transform.position = new Vector3(Camera.main.transform.position.x, -Camera.main.transform.position.y, Camera.main.transform.position.z);
		probe.RenderProbe ();
	}
}
