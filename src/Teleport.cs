/*
 * Holds a TeleportPoint whose Position other code sets through SetTeleportPosition; teleport then
 * moves this GameObject to that stored position. m_Telepoint must be assigned before either call.
 */
using UnityEngine;

public class Teleport : MonoBehaviour
{

    public TeleportPoint m_Telepoint;
    public OVRCameraRig OVR_CameraRig;
    Vector3 OVR_CameraRig_Position;

    // Use this for initialization
    void Start()
    {
        OVR_CameraRig = GetComponent<OVRCameraRig>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void teleport()
    {
        gameObject.transform.position = m_Telepoint.Position;
        Debug.Log("Teleported to position: " + m_Telepoint);
    }

    public void SetTeleportPosition(Vector3 newPoint)
    {
        m_Telepoint.Position = newPoint;
        Debug.Log("New telepoint set to position: " + newPoint);
    }

}
