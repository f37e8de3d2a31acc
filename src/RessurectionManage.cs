/*
 * Respawns the player ressurectionTime seconds after it becomes inactive and puts the player and
 * camera back at their start positions. Update must keep running while the player is inactive, so
 * this component has to sit on an object that stays active.
 */
using UnityEngine;

public class RessurectionManage : MonoBehaviour
{
    [SerializeField]
	public GameObject player;
    public GameObject _camera;
    public float ressurectionTime;
    private bool ressurectionFlag;
    private Vector3 P_Startposi;
    private Vector3 C_Startposi;
    Color origin;
    // Start is called before the first frame update
    void Start()
    {
        ressurectionFlag = false;
        P_Startposi = player.transform.position;
        C_Startposi = _camera.transform.position;
        origin = Color.white;
    }

    // Update is called once per frame
    void Update()
    {
        if(player.activeInHierarchy == false && ressurectionFlag == false){
			Invoke("Ressurection", ressurectionTime);
            // The flag stops the Invoke from being scheduled again every frame until Ressurection
            // clears it.
            ressurectionFlag = true;
        }
    }

    void Ressurection(){
        player.SetActive(true);
        player.transform.position = P_Startposi;
        _camera.transform.position = C_Startposi;
        // The camera is moved back before it is parented, so it keeps its starting offset from the
        // player.
        _camera.transform.parent = player.transform;
        ressurectionFlag = false;
        // Plain white is the untinted sprite.
        player.GetComponent<SpriteRenderer>().material.color = origin;
        player.GetComponent<CharacterStatus>().SetDamage(false);
    }
}
