using UnityEngine;
using UnityEngine.UI;

public class TempleMeter : MonoBehaviour {

	public GameObject player;
	private RawImage rai;
	[SerializeField]
	public string[] States = new string[3];
	public Texture[] sp = new Texture[10];


	// Use this for initialization
	void Start () {
		rai = GetComponent<RawImage>();
	}

	// Update is called once per frame
	void Update () {
		// TempleGrade picks the texture directly, so the sp array needs an entry for every grade
		// that can be reached.
		rai.texture = sp[Template_Manage.TempleGrade];
	}
}
