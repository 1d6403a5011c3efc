/*
 * Loads the saved best score into a static field on Awake and displays it.
 */
using UnityEngine;
using UnityEngine.UI;

public class STATYSTYKI2 : MonoBehaviour
{
    public static int najlepszywynik;
    public Text najlepszywyniktext;

    public void Awake()
    {

        najlepszywynik =  PlayerPrefs.GetInt("najlepszywynik");

        najlepszywyniktext.text = najlepszywynik.ToString();
    }
}
