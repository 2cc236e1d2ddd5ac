using UnityEngine;
using UnityEngine.UI;

public class OVRWaitCursor : MonoBehaviour
{
    public Vector3 rotateSpeeds = new Vector3(0.0f, 0.0f, -60.0f); // degree/second

    // Update is called once per frame
    void Update()
    {
        // Smoothed delta keeps the spin steady through frame spikes; the default is -60 degrees
        // per second about Z.
        transform.Rotate(rotateSpeeds * Time.smoothDeltaTime);
    }
}
