using UnityEngine;
using Valve.VR.InteractionSystem;

public class Kirves : MonoBehaviour {

    public GameObject halkoPieces; // Halkojen partikkelit
    public GameObject makkarat; // Makkara pussin partikkelit
    /// <summary>
    /// When set, the axe splits nothing, but the parenting check at the end still runs.
    /// </summary>
    [SerializeField] public bool dActivate = false; 
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		
	}

    //Kun collideri osuu toiseen collideriin
    void OnTriggerEnter(Collider other)
	{
		
		//Jos alkuperäinen collider on rigidbody ja dActivate = false
        if(other.GetComponent<Rigidbody>() && dActivate == false && other.gameObject.GetComponent<Rigidbody>().isKinematic == false)
        {
            //Jos alkuperäinen collider tag on Halko
            if(other.tag == "Halko")
            {
                //Jos collidaaja = "puun pala" on "palanut" = "burn.cs" -> true
                if (other.GetComponent<burn>().burned)
                {
                    //Luodaan partikkelit alkuperäiselle collideri paikalle
                    GameObject pieces = Instantiate(halkoPieces, other.transform.position, Quaternion.identity);

                    //"Puun paloille" vaihdetaan shader/material -> musta
                    pieces.GetComponent<MeshRenderer>().material.color = Color.black;
                }
                else
                {
                //Luodaan partikkelit alkuperäiselle collideri paikalle
                Instantiate(halkoPieces, other.transform.position, Quaternion.identity);
                }

            //Taustalla soitetaan fysiikan osumäääni
            gameObject.GetComponent<PlaySound>().PlayOneShotSound();

            //Alkuperäinen collider tuhotaan
            Destroy(other.gameObject);
            }

            //Jos alkuperäinen collider on makkarapaketti
            else if(other.tag == "MakkaraPaketti")
            {
                //Luodaan partikkelit alkuperäinen collideri paikalle
                Instantiate(makkarat, other.transform.position, Quaternion.identity);
                // The package is replaced by its particle object at the same spot.
                Destroy(other.gameObject);
            }
            //Ei tapahtuu mitää jos alkuperäinen collider tag on jotain muuta kuin yllä
            else if(other.tag == "Untagged")
            {

            }
        }

        //Jos alkuperäinen collider tag ei ole Axe,MakkaraPaketti,Halko,hand
        if(other.tag != "Axe" && other.tag != "MakkaraPaketti" && other.tag != "Halko" && other.tag != "hand")
        {
        transform.parent.GetComponent<Rigidbody>().isKinematic = true;
        }
	}
}
