/*
 * Exposes an OnRaycasthit event carrying a RaycastHit; Start and Update do no work.
 */
using UnityEngine;

public class VREyeRayCaster : MonoBehaviour
{
    private Transform m_Camera;
    private LayerMask m_ExclusionLayers;
    private Rect m_Rect;

    public event System.Action<RaycastHit> OnRaycasthit;

    private void Start()
    {
    }
    
    private void Update()
    {
        
    }
}
