/*
 * Spawns enemy copies at the spawner object's position after each wait, for as long as that object
 * exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SPAWNERPRZECIWNIKOW : MonoBehaviour
{
    public GameObject spawner;
    public GameObject przeciwnik;
    public float odstepczasowy;
    

    void Start()
    {
        StartCoroutine(pojawprzeciwnika());
    }

    

    IEnumerator pojawprzeciwnika()
    {
        while (spawner)
        {
            yield return new WaitForSeconds(odstepczasowy);
            // Integer Range excludes the upper bound, so waits run from 1 to 9 seconds; the first
            // wait uses the inspector value.
            odstepczasowy = Random.Range(1, 10);
            GameObject nowyPrzeciwnik = Instantiate(przeciwnik);
            nowyPrzeciwnik.transform.position = spawner.transform.position;
            
        }

    }
}
