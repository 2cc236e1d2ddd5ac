/*
 * When a collider tagged "avain" enters this trigger, it enables the door's CircularDrive, shows
 * the teleport and key objects, plays a sound, then detaches the entering object from its hand and
 * destroys it.
 */
using UnityEngine;

public class MokinOvi : MonoBehaviour {

    public GameObject ovi;
    public GameObject avain;
    public GameObject teleport;
	
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "avain")
        {
            ovi.GetComponent<Valve.VR.InteractionSystem.CircularDrive>().enabled = true;
            teleport.SetActive(true);
            avain.SetActive(true);
            GetComponent<AudioSource>().Play();

            // The entering object's parent must carry a Hand component, or GetComponent returns
            // null and this call throws.
            other.transform.parent.gameObject.GetComponent<Valve.VR.InteractionSystem.Hand>().DetachObject(other.gameObject);

            Destroy(other.gameObject);

        }
        else if(other.tag == "Untagged")
        {
        }


    }
}
