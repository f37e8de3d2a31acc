using UnityEngine;

/// <summary>
/// Same as RealtimeReflection, but mirrors the main camera across z = 0 instead.
/// </summary>
public class RealtimeReflection1 : MonoBehaviour {
	private ReflectionProbe probe;

	// Use this for initialization
	void Awake () {
		probe = GetComponent<ReflectionProbe> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Only z is negated.
		probe.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, -Camera.main.transform.position.z);
		probe.RenderProbe ();
	}
}
