/*
 * On a trigger press from either controller while a hand-tagged collider stays inside, calls
 * UpdateVolume on the scene's volumeManager with value and false, the counterpart of addvolume's
 * true.
 */
using UnityEngine;

public class lessvolume : MonoBehaviour
{
    public float value;
    // Start is called before the first frame update
    void Start()
    {
        // Zero counts as unset and becomes 10, so a zero step can't be configured.
        if (value == 0.0f)
        {
            value = 10.0f;
        }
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
                FindObjectOfType<volumeManager>().UpdateVolume(value, false);
            }
        }
    }
}
