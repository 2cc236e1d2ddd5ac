using UnityEngine;

public class Mittari : MonoBehaviour
{
    float mittari;
    Vector3 asento; // The dial's rotation as placed; only its x turns.
    [Range(0f, 100f)]
    public float lampo = 0f;

    // Start is called before the first frame update
    void Start()
    {
        mittari = lampo;
        asento = transform.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        // Maps lampo 0–100 to an x angle of 100 to -100: 0 gives 100°, 50 gives 0°, 100 gives
        // -100°.
        mittari = lampo * -2f + 100;
        /* Rotate dial dependent of temperature */
        transform.rotation = Quaternion.Euler(mittari, asento.y, asento.z);
    }
}
