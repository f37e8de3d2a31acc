/*
 * On collision, moves a Player-tagged object to GameManager's CharacterInitPosition unless the
 * static Template_Manage.State is 1, which reflects whichever instance updated last.
 */
using UnityEngine;

public class TogeAction : MonoBehaviour
{
    [SerializeField]
    private int TogeValue = 5;

    void OnCollisionEnter2D(Collision2D collision)
    {
        //固体でなければ初期位置へ戻す。
        if(collision.gameObject.tag == "Player")
        {
            Debug.Log("Toge");
            if (Template_Manage.State != 1)
            {
                Debug.Log("TogeDead");
                collision.gameObject.transform.position=GameManager.instance.CharacterInitPosition;
            }
        }
    }
}
