/*
 * Fires projectile prefabs from a muzzle point while Space is held, no faster than the set
 * interval, facing the direction last chosen with A or D.
 */
using UnityEngine;

public class KARABIN : MonoBehaviour
{
    public Transform punktWystrzalu;
    public GameObject pociskPrefab;
    public float szybkostrzelnosc = 0.2f;

    public bool patrzyWPrawo = true;
    private float czasDoWystrzalu;

    private void Update()
    {
        // czasDoWystrzalu holds the earliest next shot time; with 0.2 s spacing, a shot at 1.0 s
        // blocks firing until after 1.2 s.
        if (Input.GetKey(KeyCode.Space)&&czasDoWystrzalu < Time.time)
        {
            Wystrzal();
            czasDoWystrzalu = Time.time + szybkostrzelnosc;
        }

        if (Input.GetKey(KeyCode.D))
        {
            patrzyWPrawo = true;
        }

        if (Input.GetKey(KeyCode.A))
        {
            patrzyWPrawo = false;
        }

    }

    void Wystrzal()
    {

        if (patrzyWPrawo)
        {
            Instantiate(pociskPrefab, punktWystrzalu.position, Quaternion.Euler(new Vector3(0, 0, 0)));
        } else
        {
            Instantiate(pociskPrefab, punktWystrzalu.position, Quaternion.Euler(new Vector3(0, 0, 180)));
        }
    }
}
