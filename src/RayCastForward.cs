/*
 * Each frame it draws a laser line along this transform's forward direction, up to the first hit
 * within laserMaxLenght, and casts a second ray with no length limit to find a target. Y toggles
 * the line's visibility. X picks a teleport point or toggles a UI element, depending on what that
 * ray hit. A moves the object through the Teleport component to the stored point.
 */
using UnityEngine;
using UnityEngine.Events;

public class RayCastForward : MonoBehaviour {

    public LineRenderer laserLineRenderer;
    // light weapon to testing laser

    public float laserWidth = 0.1f;
    public float laserMaxLenght = 10.0f;

    public UnityEvent onUIhit;

    private bool isLaserOn = false;

    /// <summary>
    /// Added to ground hits so that the teleport point sits 1.5 units above the floor.
    /// </summary>
    private Vector3 teleup = new Vector3(0,1.5f,0);

    /// <summary>
    /// Last point hit by the forward ray; it keeps its old value on frames where the ray misses.
    /// </summary>
    private Vector3 HitPosition;

    public Teleport Teleporter;

    void Start()
    {
        Vector3[] initLaserPositions = new Vector3[2] { Vector3.zero, Vector3.zero};
        laserLineRenderer.SetPositions(initLaserPositions);
        laserLineRenderer.endWidth = laserLineRenderer.startWidth = laserWidth;
    }

    void Update()
    {
        if (OVRInput.GetDown(OVRInput.RawButton.Y))
            toggleLaser();
        // toggles laserpointer

        ShootLaserFromTargetPosition(this.transform.position, this.transform.TransformDirection(Vector3.forward), laserMaxLenght);



        RaycastHit hit;
        Vector3 forward = this.transform.TransformDirection(Vector3.forward) * 10;
        Debug.DrawRay(this.transform.position, forward, Color.green);
        // No maximum distance is given, so the ray's length is unlimited; the factor of 10 only
        // sets the length of the debug ray drawn above.
        if (Physics.Raycast(this.transform.position, forward, out hit))
        {
            HitPosition = hit.point;

            Debug.DrawRay(hit.point, Vector3.up, Color.blue); 
        }



        if (OVRInput.GetDown(OVRInput.RawButton.X))
        {
            

            // hit stays at its default when the ray misses, so a null collider means there is
            // nothing to target.
            if (hit.collider == null)
            {
                Debug.Log("No point to teleport!");
            }
            else if (hit.collider.gameObject.name == "Ground")
            {
                Teleporter.SetTeleportPosition(HitPosition + teleup);// teleporterin ballhead height added
            }
            else if (hit.collider.gameObject.tag == "UI")
            {
                

                hit.transform.gameObject.GetComponent<UIElement>().Toggle();
            }
            else if (hit.collider.gameObject.tag == "Telepoint")
            {
                Teleporter.SetTeleportPosition(hit.collider.gameObject.transform.position);
            }
            else
            {
                // Other surfaces keep the hit's x and z, but their height is forced to 1.5.
                HitPosition.y = 1.5f;
                Teleporter.SetTeleportPosition(HitPosition);
                //expects the hand to be y=0
            }

        }

        if (OVRInput.GetDown(OVRInput.RawButton.A))
        {
            Teleporter.teleport();
        }
    }
    void ShootLaserFromTargetPosition(Vector3 targetPosition, Vector3 direction, float length)
    {
        Ray ray = new Ray(targetPosition, direction);
        RaycastHit raycastHit;
        Vector3 endPosition = targetPosition + (length * direction);

        if (Physics.Raycast(ray, out raycastHit, length))
        {
            endPosition = raycastHit.point;
        }

        laserLineRenderer.SetPosition(0, targetPosition);
        laserLineRenderer.SetPosition(1, endPosition);
    }
    void toggleLaser()
    {
        isLaserOn = !laserLineRenderer.enabled;
        if (isLaserOn)
        {
            laserLineRenderer.enabled = true;
        }
        else
        {
            laserLineRenderer.enabled = false;
        }
    }
}
