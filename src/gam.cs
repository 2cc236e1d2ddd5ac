/*
 * When a collider tagged tagn enters the trigger, it asks the scene's gams to spawn game
 * spawnNumber. Pressing A on the leftmost controller while the collider stays inside asks gams to
 * despawn the current game. testc spawns without a collision.
 */
using UnityEngine;
using Valve.VR.InteractionSystem;

public class gam : MonoBehaviour {

    public int spawnNumber;
    public string tagn;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == tagn)
        {
            FindObjectOfType<gams>().spawnGame(spawnNumber);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == tagn)
        {
            if (SteamVR_Controller.Input(SteamVR_Controller.GetDeviceIndex(SteamVR_Controller.DeviceRelation.Leftmost, Valve.VR.ETrackedDeviceClass.Controller, 0)).GetPressDown(Valve.VR.EVRButtonId.k_EButton_A))
            {
                FindObjectOfType<gams>().despawnGame();
            }
        }

        
    }

    public void testc()
    {
        FindObjectOfType<gams>().spawnGame(spawnNumber);
    }
}
