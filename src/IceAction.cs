using UnityEngine;

/// <summary>
/// Ice zone that raises HP on every physics step the player stays inside, by IcedValue × radius /
/// distance, so it gives more near the centre.
/// </summary>
public class IceAction : MonoBehaviour
{
    [SerializeField]
    int IcedValue = 5;

    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Debug.Log("Ice");

            float distance = Vector2.Distance(collision.gameObject.transform.position, transform.position);

            int radius = System.Convert.ToInt32(GetComponent<CircleCollider2D>().radius);

            // The radius is rounded to an integer first: with IcedValue 5 and radius 2, distance 2
            // gives 5.
            int ice = System.Convert.ToInt32(IcedValue * (radius / distance));

            if (ice < 0)
            {
                ice = 0;
            }

            collision.gameObject.GetComponent<CharacterStatus>().Ice(ice);
            collision.gameObject.GetComponent<Template_Manage>().SetTemple(ice, false);
        }
    }

}
