/*
 * Coroutine that updates an on-screen frame-rate readout while time runs at normal speed, and
 * shows a pause label otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour
{
    public Text licznikFPS;
    float count;
    IEnumerator Start()
    {
        while (true)
        {
            if (Time.timeScale == 1)
            {


                yield return new WaitForSeconds(0.1f);
                // Uses the unscaled delta, so 0.02 s gives 50; the int cast drops any fraction.
                count = (int)(1f / Time.unscaledDeltaTime);
                licznikFPS.text = "FPS: " + Mathf.Round(count);
            }
            else
            {
                licznikFPS.text = "Pause";
            }
            yield return new WaitForSeconds(0.5f);
        }
    }
}
