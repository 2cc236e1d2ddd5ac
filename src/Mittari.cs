using UnityEngine;

public class Mittari : MonoBehaviour
{
    float mittari;
    [Range(0f, 100f)]
    public float lampo = 0f;

    // Start is called before the first frame update
    void Start()
    {
        mittari = lampo;
    }

    // Update is called once per frame
    void Update()
    {
        // Maps lampo 0–100 to an x angle of 100 to -100: 0 gives 100°, 50 gives 0°, 100 gives
        // -100°.
        mittari = lampo * -2f + 100;
        /* Rotate dial dependent of temperature */
        transform.rotation = Quaternion.Euler(mittari, transform.rotation.y, transform.rotation.z);
    }
}
