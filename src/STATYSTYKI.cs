/*
 * Shows the static score and, if it beats the best score held in STATYSTYKI2, updates and saves
 * that best score.
 */
using UnityEngine;
using UnityEngine.UI;

public class STATYSTYKI : MonoBehaviour
{
    public static int wynik;
    public Text wyniktekst;

    private void Awake()
    {
        wyniktekst.text = wynik.ToString();

        if (wynik > STATYSTYKI2.najlepszywynik)
        {
            STATYSTYKI2.najlepszywynik = wynik;
            PlayerPrefs.SetInt("najlepszywynik", STATYSTYKI2.najlepszywynik);
        }

    }
}
