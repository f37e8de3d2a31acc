/*
 * Fire zone that lowers HP on every physics step the player stays inside, by more the nearer the
 * player is to the centre.
 */
using UnityEngine;

public class FireAction : MonoBehaviour
{
    [SerializeField]
    int FireValue = 5;

    void OnTriggerEnter2D(Collider2D collision)
    {
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Debug.Log("Fire");

            float distance = Vector2.Distance(collision.gameObject.transform.position, transform.position);

            int radius = System.Convert.ToInt32(GetComponent<CircleCollider2D>().radius);

            // Damage is FireValue × radius / distance, with the radius rounded to an integer first
            // and the result rounded to even: with FireValue 5 and radius 2, distance 1 gives 10
            // and distance 4 gives 2.5, which rounds to 2.
            int fire = System.Convert.ToInt32(FireValue * (radius / distance));

            if (fire < 0)
            {
                fire = 0;
            }

            collision.gameObject.GetComponent<CharacterStatus>().Fire(fire);
            collision.gameObject.GetComponent<Template_Manage>().SetTemple(fire, true);
        }
    }
}
