using UnityEngine;

/// <summary>
/// Uses Oculus buttons on the active controller to mark and use teleport points and to toggle the
/// line.
/// </summary>
public class Controllers : MonoBehaviour
{
    //variables
    public LineRenderer m_LineRenderer;         // Refers to the gameobjects linerenderer
    public Teleport m_teleport;                 // Refers to the teleport script
    private Vector3 tp_NewPos;                  // Position for potential teleport spot that user can save
    private float m_LineLenght = 50f;           // The default lenght of the raycast line
    private bool Is_RayCastActive = false;      // Is left hand raycast enabled or not.(default not)
    private RaycastHit RayHit;                  // Variable to hold information of raycast
    private int Updates = 0;                    // Update counter
    bool kek = true;

    /// <summary>
    /// This overwrites any inspector value, so the LineRenderer must sit on this same GameObject.
    /// </summary>
    void Start()
    {
        // Setup the lineRenderer component
        m_LineRenderer = GetComponent<LineRenderer>();
    }

    /// <summary>
    /// The raycast has no length limit, so X can mark any collider along the hand's forward ray.
    /// </summary>
    void Update()
    {
        // Raycast towards the forward position of current hand.
        if (Physics.Raycast(transform.position, transform.forward, out RayHit))
        {
            // Check if option "X" pressed while pointing the raycast towards somewhere
            // If so, then create new teleport spot towards aiming place.
            if (OVRInput.GetDown(OVRInput.RawButton.X, OVRInput.Controller.Active))
            {
                // The point is set 2 units above the hit; a floor hit at y=0 gives y=2.
                tp_NewPos = RayHit.point + new Vector3(0, 2, 0);
                Debug.Log(RayHit.point);
                Debug.Log("New Teleport point created!");
            }
        }
        // Teleport the player towards locked teleport spot
        if (OVRInput.GetDown(OVRInput.RawButton.A,OVRInput.Controller.Active))
        {
            // m_teleport must be assigned in the inspector or this press throws.
            m_teleport.teleport();
        }
        
        // Enable or disable raycast line
        if (OVRInput.GetDown(OVRInput.RawButton.B, OVRInput.Controller.Active))
        {
            ToggleRayCast();
        }
        // Save the current teleport spot
        if (OVRInput.GetDown(OVRInput.RawButton.X, OVRInput.Controller.Active))
        {
            m_teleport.SetTeleportPosition(tp_NewPos);
        }
        // Enable or disable raycast line
        if (OVRInput.GetDown(OVRInput.RawButton.Y, OVRInput.Controller.Active))
        {
            // B and Y both toggle the same line.
            ToggleRayCast();
        }
        Updates++;
    }

    /// <summary>
    /// Each call flips the flag and switches the line renderer to match it.
    /// </summary>
    private void ToggleRayCast()
    {
        // Bool to false/true
        Is_RayCastActive = !Is_RayCastActive;

        // If false -> active, if true -> disable
        if (!Is_RayCastActive)
        {
            Debug.Log("Left ray is activated!");
            m_LineRenderer.enabled = true;
        }
        else if (Is_RayCastActive)
        {
            Debug.Log("Left ray is deactivated!");
            m_LineRenderer.enabled = false;
        }
    }
}
