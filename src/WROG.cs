/*
 * Enemy that turns toward the player, moves along its facing and loses health from projectiles.
 * Awake caches the transform of the GRACZ found at start, the Rigidbody2D and the SpriteRenderer.
 * Update steers and moves it, and FixedUpdate also pushes it by ruszaniee through the rigidbody.
 */
using UnityEngine;


public class WROG : MonoBehaviour
{
    public float rotationSpeed = 5f;
    public float hp = 5f;
    public TextMesh HPText;
    public float predkosc;
    public Vector2 ruszaniee;
    private Transform cel;

    private SpriteRenderer rend;

    private Rigidbody2D Rb;
    // Update is called once per frame

    private void Update()
    {
        Vector3 direction = cel.position - transform.position;
        // Turns transform.up toward the player by at most predkosc * deltaTime each frame instead
        // of snapping to face it.
        transform.up = Vector2.MoveTowards(transform.up, direction, predkosc * Time.deltaTime);
        // The target point is one unit ahead along the facing, so the enemy moves forward by
        // predkosc * deltaTime.
        transform.position = Vector2.MoveTowards(transform.position, transform.position + transform.up, predkosc * Time.deltaTime);
        HPText.text = hp.ToString();
    }

    void FixedUpdate()
    {
        ruszprzeciwnik(ruszaniee);
    }
    public void ruszprzeciwnik(Vector2 kierunek)
    {
        Rb.MovePosition((Vector2)transform.position + kierunek * predkosc * Time.deltaTime);
    }

    private void Awake()
    {
        cel = FindObjectOfType<GRACZ>().transform;
        Rb = GetComponent<Rigidbody2D>();
        rend = GetComponent<SpriteRenderer>();

        rend.sortingOrder = 3;
        HPText.text = hp.ToString();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        
        if (collision.gameObject.tag == "pocisk")
        {
            // With the default hp of 5, the enemy dies after 10 hits.
            hp = hp - 0.5f;
            HPText.text = hp.ToString();
            Destroy(collision.gameObject);
            // Using <= also catches hp that has dropped below zero.
            if (hp <= 0)
            {
                Destroy(gameObject);
                STATYSTYKI.wynik++;
            }
        }


    }
}
