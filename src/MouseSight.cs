using UnityEngine;

public class MouseSight : MonoBehaviour {

    public GameObject ice;
    public GameObject fire;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 pos;
        // This maps the mouse position onto this RectTransform's plane through the main camera,
        // and moves the ice object to that point.
        RectTransformUtility.ScreenPointToWorldPointInRectangle(gameObject.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
        ice.transform.position = pos;
        
    }
}
