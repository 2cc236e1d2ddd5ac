using UnityEngine;


public class KapulaSound : MonoBehaviour {
	//Kun miniGame-objekti osuu, soitetaan kapula ääni
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
		
	void OnCollisionEnter(Collision collision) {
		// Only objects tagged miniGame play the sound.
		if(collision.gameObject.tag == "miniGame")
		{
			GetComponent<Valve.VR.InteractionSystem.PlaySound> ().PlayOneShotSound ();
		}
		else 
		{
		}
	}
}
