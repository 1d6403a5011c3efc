/*
 * Moves a projectile along its local right axis, so a 180-degree spawn rotation sends it left, and
 * destroys it on hitting an untagged collider.
 */
using UnityEngine;

public class POCISK : MonoBehaviour
{
    public float predkoscPocisku = 15f;

    public Rigidbody2D pocisk;

    public float obrazeniaPocisku = 1f;

    public float hp = 3f;

    private void Awake()
    {
        pocisk = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        pocisk.velocity = transform.right * predkoscPocisku;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Untagged")
        {
            Destroy(gameObject);
        }
    }

}
