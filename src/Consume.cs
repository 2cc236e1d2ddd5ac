using UnityEngine;
using Valve.VR.InteractionSystem;

public class Consume : MonoBehaviour {


	/// <summary>
	/// Each sound slot must be assigned, or playing it throws.
	/// </summary>
	public PlaySound HyvaaMakkaraaSoitin; // Audio mankka luokan malli
	public PlaySound PahaaMakkaraaSoitin; // Audio mankka luokan malli
	public PlaySound palanuttaMakkaraaSoitin; // Audio mankka luokan malli
	public PlaySound VahinkoaOtetaan;	// Audio mankka luokan malli	
	public PlaySound KalianJuontiAani;	// Audio mankka luokan malli

	public PlaySound Royhtays; // Audio mankka luokan malli
	public GameObject makkaraPaloja; // Makkara partikkeli joka luodaan syödessä
	public GameObject makkaranPuolikas;

	// Use this for initialization
	private int NesteBallojaJuotu = 0;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	//Kun joku objekti osuu trigger collideriin
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Makkara")
		{
			// Fully cooked and at most 50 percent burnt tastes good; a cook percent of 100 or less
			// falls to the bad sound first.
			if(other.GetComponent<MakkaraScript>().cookpercent >= 100f && other.GetComponent<MakkaraScript>().burnpercent <= 50f)
			{ 
				HyvaaMakkaraaSoitin.PlayOneShotSound ();
			}
			else if(other.GetComponent<MakkaraScript>().cookpercent <= 100f)
			{
				PahaaMakkaraaSoitin.PlayOneShotSound ();
			}
			else if(other.GetComponent<MakkaraScript>().burnpercent >= 50f)
			{
				palanuttaMakkaraaSoitin.PlayOneShotSound ();
			}

			//Pelaaja ei voi syödä enemmän kuin max health
			if(FindObjectOfType<playerInteract>().pMaxHealt >= FindObjectOfType<playerInteract>().pHealt + 10f && FindObjectOfType<gameSettings>().isReal)
			{
				FindObjectOfType<playerInteract>().pHealt += 10f;
			}
			Instantiate(makkaraPaloja, transform.position, transform.rotation);
			// A sausage held in a hand is detached first, so the hand does not keep a destroyed
			// object.
			if(other.transform.parent != null && other.transform.parent.tag == "hand")
			{
				other.transform.parent.gameObject.GetComponent<Hand>().DetachObject(other.gameObject, true);
			}
			Destroy (other.gameObject);
		}
		else if(other.tag == "VesiBallo")
		{
			NesteBallojaJuotu++;
			// Every fifth water ball eaten heals and plays the burp sound; the ones before play
			// the drinking sound.
			if (NesteBallojaJuotu >= 5) {
				NesteBallojaJuotu = 0;
				if(FindObjectOfType<playerInteract>().pMaxHealt >= FindObjectOfType<playerInteract>().pHealt + 10f && FindObjectOfType<gameSettings>().isReal)
				{
					FindObjectOfType<playerInteract>().pHealt += 10f;
				}
				Royhtays.PlayOneShotSound ();
			} else {
				KalianJuontiAani.PlayOneShotSound ();
			}
		}
		else if(other.tag == "SytytysNesteBallo")
		{
			//Pelaaja menettää 10 health pisteitä jos syö makkaran sytytysnestepulloa tms 
			VahinkoaOtetaan.PlayOneShotSound();
			// Health loss needs the isReal setting, but the damage sound always plays.
			if (FindObjectOfType<gameSettings> ().isReal) {
				FindObjectOfType<playerInteract> ().pHealt -= 10f;
			}
		}
		else if(other.tag == "Untagged")
		{
		}

	}

	public delegate void OnDetachedFromHandDelegate(Hand hand);

}
