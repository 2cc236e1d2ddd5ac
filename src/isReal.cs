using UnityEngine;
using UnityEngine.UI;

public class isReal : MonoBehaviour
{
    public bool IsReal;
    public Text tempText;

    void Awake()
    {
        // The lasting gameSettings when there is one, not a copy in this scene that is about to go;
        // else one must be in the loaded scene, or this throws.
        IsReal = (gameSettings.instance != null ? gameSettings.instance : FindObjectOfType<gameSettings>()).isReal;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Without a label to write to, the button removes itself.
        if (tempText == null)
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (IsReal)
        {
            tempText.text = "Death: Yes";
        }
        else
        {
            tempText.text = "Death: No";
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "hand")
        {
            if (SteamVR_Controller.Input(SteamVR_Controller.GetDeviceIndex(SteamVR_Controller.DeviceRelation.Rightmost)).GetPressDown(SteamVR_Controller.ButtonMask.Trigger)
                    || SteamVR_Controller.Input(SteamVR_Controller.GetDeviceIndex(SteamVR_Controller.DeviceRelation.Leftmost)).GetPressDown(SteamVR_Controller.ButtonMask.Trigger))
            {
                IsReal = !IsReal;
                // The value is written back so the setting reaches later scenes through
                // gameSettings.
                FindObjectOfType<gameSettings>().isReal = IsReal;
            }
        }
    }
}
