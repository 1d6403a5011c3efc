/*
 * Sets the player's velocity from WASD, flips the sprite by horizontal velocity sign, and loads
 * the first scene on Escape.
 */
using UnityEngine;

public class RUSZANIE : MonoBehaviour
{
    public Rigidbody2D gracz;

    public float predkosc = 2f;

    private void Update()
    {
        // The flip reads velocity before this frame's input, and zero x-velocity keeps the current
        // facing.
        if (gracz.velocity.x > 0)
        {
            transform.localScale = new Vector2(5f, 5f);
        }
        if (gracz.velocity.x < 0)
        {
            transform.localScale = new Vector2(-5f, 5f);
        }
        if (Input.GetKey(KeyCode.D))
        {
            gracz.velocity = new Vector2(predkosc, gracz.velocity.y);
        }
        // Applied after D, so holding both keys moves left.
        if (Input.GetKey(KeyCode.A))
        {
            gracz.velocity = new Vector2(-predkosc, gracz.velocity.y);
        }
        if (Input.GetKey(KeyCode.W))
        {
            gracz.velocity = new Vector2(gracz.velocity.x, predkosc);
        }
        if (Input.GetKey(KeyCode.S))
        {
            gracz.velocity = new Vector2(gracz.velocity.x, -predkosc);
        }
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
    }
}
