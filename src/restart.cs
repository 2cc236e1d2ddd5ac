/*
 * Reloads scene sceneID when the trigger on either the rightmost or the leftmost controller is
 * pressed while a hand-tagged collider is inside this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class restart : MonoBehaviour {

    public int sceneID;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {

    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "hand")
        {

            // Both controllers are checked, so either hand can restart.
            if (SteamVR_Controller.Input(SteamVR_Controller.GetDeviceIndex(SteamVR_Controller.DeviceRelation.Rightmost, Valve.VR.ETrackedDeviceClass.Controller, 0)).GetPressDown(SteamVR_Controller.ButtonMask.Trigger) || SteamVR_Controller.Input(SteamVR_Controller.GetDeviceIndex(SteamVR_Controller.DeviceRelation.Leftmost, Valve.VR.ETrackedDeviceClass.Controller, 0)).GetPressDown(SteamVR_Controller.ButtonMask.Trigger)) {
                SceneManager.LoadScene(sceneID);
            }
        }
    }
}
