/*
 * While a hand-tagged collider stays in this trigger and either controller's trigger is pressed
 * down, shows optionsBoard and deactivates this object's grandparent.
 */
using UnityEngine;

public class Options : MonoBehaviour
{
    public GameObject optionsBoard;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "hand")
        {
            if (SteamVR_Controller.Input(SteamVR_Controller.GetDeviceIndex(SteamVR_Controller.DeviceRelation.Rightmost)).GetPressDown(SteamVR_Controller.ButtonMask.Trigger)
                    || SteamVR_Controller.Input(SteamVR_Controller.GetDeviceIndex(SteamVR_Controller.DeviceRelation.Leftmost)).GetPressDown(SteamVR_Controller.ButtonMask.Trigger))
            {
                optionsBoard.SetActive(true);
                // Deactivating the grandparent also disables this object, since it is a
                // descendant.
                transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
            }
        }
    }
}
