using UnityEngine;

//Heitto peli: Yritä osua level seinän aukkoihin
public class throwingWallHoleScript : MonoBehaviour {

    public GameObject spawnLocation;
    public Vector3 Size;
    public int PointValue;

    private int addScore;

	// Use this for initialization
	void Start () {

        // A trigger box is added only when a spawn point is set and no BoxCollider exists; a
        // collider already on the object keeps its own size and trigger setting.
        if (spawnLocation && !GetComponent<BoxCollider>())
        {
            this.gameObject.AddComponent<BoxCollider>();
            if (!GetComponent<BoxCollider>())
            {
                Debug.Log("Unable to create BoxCollider");
            }
            else
            {
                GetComponent<BoxCollider>().isTrigger = true;
                GetComponent<BoxCollider>().size = Size;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    //Kun heititävä osuu aukkoon
    void OnTriggerEnter(Collider other)
    {
        // Only non-kinematic bodies score, so an item held in hand does not count; the entering
        // collider must have a Rigidbody.
        if (!other.GetComponent<Rigidbody>().isKinematic)
        {
            //Liikkeen pysäytys, siirtää takaisin aloituspisteeseen
            other.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
            other.gameObject.transform.position = spawnLocation.transform.position;
            other.gameObject.transform.rotation = spawnLocation.transform.rotation;
            // Score is replaced, not added, so several hits between polls count once.
            addScore = PointValue;
        }
    }

    //Palauttaa pisteet kutsuvalle objektille
    public int getAddScore()
    {
        // Reading the score clears it, so each hit is counted once by the game that polls it.
        int r = addScore;
        addScore = 0;

        return r; 
    }
}
