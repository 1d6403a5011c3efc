/*
 * Applies and saves two display settings: fullscreen mode and a frame-rate cap. Awake loads both
 * from PlayerPrefs, shows the cap in LimitNaBiezaco and then calls one of the fullscreen methods.
 * Those methods save the flag again. The public handlers raise or lower the cap by 10 and save
 * each change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;


public class USTAWIENIA : MonoBehaviour
{
    public static bool czyPelnyEkran;
    //zmienne do FPS, aby wywietla to co na biecoo 
    public Text LimitNaBiezaco;

    public void Awake()
    {
        //zminenna do limitu klatek

        Application.targetFrameRate = 60;
        //WLACZANIE PEŁNEGO ECRANU
        czyPelnyEkran = PlayerPrefsX.GetBool("pelnyekran");
        // Replaces the 60 set above with the stored cap, or keeps 60 when no "LimitFPS" key
        // exists.
        Application.targetFrameRate = PlayerPrefs.GetInt("LimitFPS", 60);
        LimitNaBiezaco.text = Application.targetFrameRate.ToString();
        if (czyPelnyEkran)
        {
            WlaczPelnyEkran();
        }
        // WlaczPelnyEkran sets the flag to true, so this second check fails after the first branch
        // and only one of the two branches runs.
        if (!czyPelnyEkran)
        {
            WylaczPelnyEkran();
        }


    }

    public void WlaczPelnyEkran()
    {
        // Keeps the current width and height and changes only the fullscreen mode.
        Screen.SetResolution(Screen.width, Screen.height, true);
        czyPelnyEkran = true;
        PlayerPrefsX.SetBool("pelnyekran", czyPelnyEkran);
    }

    public void WylaczPelnyEkran()
    {
        Screen.SetResolution(Screen.width, Screen.height, false);
        czyPelnyEkran = false;
        PlayerPrefsX.SetBool("pelnyekran", czyPelnyEkran);
    }
    public void ZwiekszLimitKlatek()
    {
        // There is no upper bound, so the cap goes 60, 70, 80 and on.
        Application.targetFrameRate += 10;
        LimitNaBiezaco.text = Application.targetFrameRate.ToString();
        PlayerPrefs.SetInt("LimitFPS", Application.targetFrameRate);

    }
    public void ZmniejszFPS()
    {
        Application.targetFrameRate -= 10;
        LimitNaBiezaco.text = Application.targetFrameRate.ToString();
        PlayerPrefs.SetInt("LimitFPS", Application.targetFrameRate);
        // The floor is 30: from 30 the cap drops to 20 and is saved, then is set and saved again
        // as 30.
        if (Application.targetFrameRate < 40)
        {
            Application.targetFrameRate = 30;
            LimitNaBiezaco.text = Application.targetFrameRate.ToString();
            PlayerPrefs.SetInt("LimitFPS", Application.targetFrameRate);
        }
    }
}
