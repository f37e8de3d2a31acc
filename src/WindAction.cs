/*
 * While a Player-tagged body stays in the trigger, pushes it upward by WindValue every physics
 * step, but only when Template_Manage.State is 2, the state with gravity switched off.
 */
using UnityEngine;

public class WindAction : MonoBehaviour
{
    [SerializeField]
    private int WindValue = 20;


    void OnTriggerStay2D(Collider2D collision)
    {
        //上向きに力を加える。
        if(collision.gameObject.tag == "Player" )
        {
            Debug.Log("Wind");
            if (Template_Manage.State == 2)
            {
                collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, WindValue));
            }
        }
    }
}
