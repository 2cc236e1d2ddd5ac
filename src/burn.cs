/*
 * Lets an object catch fire from a lit RilliScript, turn black after a burn time, and later be
 * removed. Start clones the Fire prefab as a hidden child, and entering a Rilli-tagged trigger
 * whose isOn is set shows it. Update runs the burn timer, then the removal timer, and while the
 * object is held under a hand, subtracts damage from playerInteract.pHealt once per second.
 */
using UnityEngine;
using Valve.VR.InteractionSystem;

public class burn : MonoBehaviour {
    public PlaySound hurt;
    public GameObject Fire;
    public float damage = 0;
    public bool burned = false;
    /// <summary>
    /// Reused for two phases: 4 seconds of burning, then 10 seconds before removal once the object
    /// has burned.
    /// </summary>
    public float burnTimer = 0;

    private float DamTimer;
    private bool burning;

    

    // Use this for initialization
    void Start () {

        if (Fire != null)
        {
            // Replaces the prefab reference with an instance, so each object shows and destroys
            // its own fire.
            Fire = Instantiate(Fire);
            Fire.transform.SetParent(this.transform);
            Fire.transform.position = this.transform.TransformPoint(0, 0, 0);
            Fire.SetActive(false);
        }

        burning = false;
        burned = false;
        burnTimer = 4;
        DamTimer = 1;
    }
	
	// Update is called once per frame
	void Update () {

        if (burning == true && burned == false)
        {
            if (burnTimer <= 0)
            {
                GetComponent<MeshRenderer>().material.color = Color.black;
                Fire.SetActive(false);
                Destroy(Fire.gameObject);
                burned = true;
                burnTimer = 10;
            }
            else
                burnTimer -= Time.deltaTime;


        }

        if (burned == true)
        {
            // A burned object that still has a parent keeps counting down, and it is removed on
            // the first frame after the 10 seconds when it has no parent.
            if (burnTimer <= 0 && transform.parent == null)
            {
                Destroy(this.gameObject);
            }
            else
            {
                burnTimer -= Time.deltaTime;
            }
        }

        if (transform.parent && transform.parent.tag == "hand" && burning == true)
        {

            if (DamTimer <= 0)
            {
                if (hurt != null)
                {
                    hurt.GetComponent<PlaySound>().PlayOneShotSound();
                }

                if (FindObjectOfType<gameSettings>().isReal) 
                {
                    FindObjectOfType<playerInteract>().pHealt -= damage;
                }

                DamTimer = 1;
            }

            else
                DamTimer -= Time.deltaTime;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Rilli")
        {
            RilliScript rilli = other.GetComponent<RilliScript>();

            if (rilli.isOn == true)
            {
                burning = true;
                Fire.SetActive(true);
            }
        }
    }

    public void SetBurning(bool tempBurn)
    {
        burning = tempBurn;
    }
}
