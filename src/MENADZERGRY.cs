/*
 * Resets score counters and time scale before reloading the gameplay scene, or returns to the menu
 * scene.
 */
using UnityEngine;

public class MENADZERGRY : MonoBehaviour
{
    private void Awake()
    {
        STATYSTYKI.wynik = 0;
    }
    public void Restart()
    {
        GRACZ.wynik = 0;
        Time.timeScale = 1;
        STATYSTYKI.wynik = 0;
        
        Application.LoadLevel(1);
       
    }

    public void PowrotdoMenu()
    {
        Application.LoadLevel(0);
    }
}
