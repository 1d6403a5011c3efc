/*
 * Main menu actions: start play with scores and time scale reset, quit, and swap between the
 * options and main panels.
 */
using UnityEngine;

public class MENUGLOWNE : MonoBehaviour
{
    public GameObject OpcjeMenu;
    public GameObject MenuGlowne;

    public void Rozgrywka()
    {
        GRACZ.wynik = 0;
        // Time may still be frozen from a game over.
        Time.timeScale = 1;
        STATYSTYKI.wynik = 0;


        Application.LoadLevel(1);
    }

    public void WyjsciezGry()
    {
        Application.Quit();
    }

    public void Opcjewlacz()
    {
        OpcjeMenu.SetActive(true);
        MenuGlowne.SetActive(false);
    }

    public void Opcjewylacz()
    {
        OpcjeMenu.SetActive(false);
        MenuGlowne.SetActive(true);
    }

}
