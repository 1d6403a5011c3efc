/*
 * Tracks the player's health from trigger contacts: enemies take one point, lucky blocks are
 * destroyed and add ten, capped at thirty, and reaching zero hides the player, shows the end
 * screen and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class GRACZ : MonoBehaviour
{
    public static int wynik;
    public int hp = 20;
    public Rigidbody2D graczz;
    public Text tekscik;
    public GameObject ekrankoncowy;
    public Text wyniktekst;
    public Transform Transform;
    public GameObject graczz2;

    public void dodajhp()
    {
       
        hp = hp + 10;
        tekscik.text = hp.ToString() + "HP";

        // This clamp turns 25 plus 10, which is 35, into 30.
        if(hp >= 30)
        {
            hp = 30;
            tekscik.text = hp.ToString() + "HP";
        }
    }

    private void Awake()
    {
        tekscik.text = hp.ToString() + "HP";

        graczz = GetComponent<Rigidbody2D>();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "przeciwnik")
        {
            hp--;
            tekscik.text = hp.ToString() + "HP";
        }


        // This check runs on every trigger contact, not only on enemy hits.
        if (hp <= 0)
        {
            graczz2.active = false;
            ekrankoncowy.SetActive(true);
            Time.timeScale = 0;


        }

        if(collision.tag == "luckyblock")
        {
            Destroy(collision.gameObject);
            dodajhp();

        }
    }
}
