/*
 * Restores a saved volume into the slider, applies it to a mixer parameter, and saves each later
 * change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class DZWIEK : MonoBehaviour
{
    public Slider suwak;
    public AudioMixer audioMixer;
    float glosnoscGry;
    

    private void Awake()
    {
        suwak.value = PlayerPrefs.GetFloat("glosnoscGry");
    }
    void Start()
    {

        // Runs after Awake, so the mixer gets the restored value.
        audioMixer.SetFloat("glosnosc", suwak.value);
    }

    public void UstawGlosnosc(float glosnosc)
    {
        audioMixer.SetFloat("glosnosc",glosnosc);

        glosnoscGry = glosnosc;
        PlayerPrefs.SetFloat("glosnoscGry", glosnoscGry);
    }
}
