using UnityEngine;
using Valve.VR.InteractionSystem;

public class KauhaScript : MonoBehaviour {
	[SerializeField] public PlaySound KauhaAanet; // Audio mankka luokan malli

	[SerializeField] public GameObject vesiPartikkeli; // Kauhasta tuleva vesipartikkeli
	[SerializeField] public GameObject vesikauhassa; // Kauhan sisällä oleva vesimesh, piilotetaan kun vesi loppuu
	[SerializeField] public GameObject vesiBallo; // Ballojen muoto mitä kauha luo
	[SerializeField] public Transform vesiBalloPos; // Paikka johon ballot luodaan
	[SerializeField] public bool isVesi = true; //Onko kauhassa vettä
	[SerializeField] public float vesimaara = 2f; //Jos muutetaan 0 float = ei luo palloja, Vesimäärä systeemi
	[SerializeField] public float vesitimer = 1f; //Miten nopeasti kauha luo pulloja
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		//Kahvalla oikeaan asentoon, saa muokattua vaihtamalla vector eri suunnan mukaan up right forward
		if(Vector3.Dot(transform.up, Vector3.down) >= 0 && isVesi)
		{
			//Vesi partikkelit ja pallon teko
			if(vesimaara > 0f)
			{
				vesiPartikkeli.GetComponent<ParticleSystem>().Play();
				// One ball is made each second while pouring, so the default 2 units last about
				// two seconds.
				if (vesitimer <= 0)
				{
					GameObject temp = Instantiate(vesiBallo);
					temp.transform.position = vesiBalloPos.position;
					vesimaara -= 1;
					// Reset to 1 second, not to the public field value, so the inspector value
					// only sets the first delay.
					vesitimer = 1f;
					
				}
				vesitimer -= Time.deltaTime;
			}
			else if (vesimaara <= 0f)
			{
				// When the water runs out the ladle stays empty until it touches a Sanko trigger.
				vesiPartikkeli.GetComponent<ParticleSystem>().Stop();
				vesikauhassa.GetComponent<MeshRenderer>().enabled = false;
				isVesi = false;
			}
		}
		else
		{
			vesiPartikkeli.GetComponent<ParticleSystem>().Stop();
		}
	}
	//Täyttää vesimäärä statsit ja päivittää mallin takaisin olevaksi
	void OnTriggerEnter(Collider other)
	{
		//Täyttö sankoon ja audio
		if(other.tag == "Sanko")
		{
			// Refilling always resets to 2 units, whatever amount the inspector started with.
			vesimaara = 2f;
			isVesi = true;
			vesikauhassa.GetComponent<MeshRenderer>().enabled = true;
			KauhaAanet.PlayOneShotSound();
		}
	}
}
