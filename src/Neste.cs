using UnityEngine;
using Valve.VR.InteractionSystem;

/// <summary>
/// Bottle that pours while uncapped and tipped, spawning drinkable balloons. Limited bottles run
/// dry at 5 per second.
/// </summary>
public class Neste : MonoBehaviour
{
    /* Sounds */
    public PlaySound Noniin;
    public PlaySound KaliaLoppu;
    public PlaySound LisaaKaliaa;
    /* Drinkable balloon */
    public GameObject nesteBallo;
    /* Spawnpos of the drinkable balloon */
    public Transform nesteBalloPos;
    /* bubble particle system -> liquid under cap */
    public GameObject nestePartikkeli;
    /* Timer for drinkable balloon spawn */
    float nesteBalloTimer = 1f;
    /* Checks if is the cap of */
    public bool isKorkki = true;
    /* Checks if the bottle is empty */
    public bool isEmpty = false;
    /* Can the water be drunk? */
    public bool isDrinkable = false;
    /* If true, this bottle is  endless */
    public bool isLoputon = false;
    /* The amount of liquid in the bottle */
    public float nesteMaara = 25;
    /* How long it takes to drink 5 cl */
    float timer = 1f;
    /* Check for "kalia loppu" sound cue */
    public bool isSanomassa = false;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update ()
    {
        /* transform.up returns the "up" side of the coordinatesystem of the object
         * the drink comes out when the cap is off and the bottle's up side points downward (dot >= 0)
         * The drink stops if the bottle's up side points upward (dot < 0)*/
        if (Vector3.Dot(transform.up, Vector3.down) >= 0 && isKorkki == false && nesteMaara > 0f && isEmpty == false)
        {
            /* Bottle with water has endless drink */
            if (isLoputon == true)
            {
                // Endless bottles never reduce nesteMaara.
                isDrinkable = true;
                nestePartikkeli.GetComponent<ParticleSystem>().Play();
                /* Spawn a drinkable balloon */
                if (nesteBalloTimer <= 0)
                {
                    GameObject ballo = Instantiate(nesteBallo);
                    ballo.transform.position = nesteBalloPos.position;
                    // The first balloon appears after the initial 1 s, then one every 5 s while
                    // pouring.
                    nesteBalloTimer = 5;
                }
                /* Counter for drinkable balloon spawned every given time (5s) */
                nesteBalloTimer -= Time.deltaTime;
            }
            /* Bottle has limited liquid */
            else if (nesteMaara > 0f)
            {
                isDrinkable = true;
                nestePartikkeli.GetComponent<ParticleSystem>().Play();
                /* Spawn a drinkable balloon */
                if (nesteBalloTimer <= 0)
                {
                    GameObject ballo = Instantiate(nesteBallo);
                    ballo.transform.position = nesteBalloPos.position;
                    nesteBalloTimer = 5;
                }
                /* You drink 5 cl every given time (1s) of drink time. E.g. you drink 25 cl for 5 seconds as default */
                if (timer <= 0)
                {
                    // The default 25 lasts five 1 s ticks, so about 5 s of pouring.
                    nesteMaara -= 5;
                    timer = 1;
                }
                /* Reduce timers by time delta */
                timer -= Time.deltaTime;
                nesteBalloTimer -= Time.deltaTime;
                /* At 0 cl left in bottle, stop spawning spawn drinkable balloons */
                if (nesteMaara <= 0)
                {
                    JuomaLoppu();
                }

            }

        }
        /* Bottle is upright or capped and drink stops pouring */
        if (Vector3.Dot(transform.up, Vector3.down) < 0 || isKorkki == true)
        {
            // Reset on every upright or capped frame. The empty cue therefore plays only if the
            // bottle was set upright at least once beforehand.
            isSanomassa = true;
            isDrinkable = false;
            nestePartikkeli.GetComponent<ParticleSystem>().Stop();
        }
    }
    public void removeKorkki()
    {
        // Only opens the cap. Nothing in this class closes it again.
        isKorkki = false;
    }

    void JuomaLoppu()
    {
        isDrinkable = false;
        Debug.Log("Neste loppu");
        nestePartikkeli.GetComponent<ParticleSystem>().Stop();
        /* If a sound has played once, dont play it again */
        if (isSanomassa == true)
        {
            isSanomassa = false;
            KaliaLoppu.PlayOneShotSound();
            LisaaKaliaa.PlayWithDelay(5);
            // Once isEmpty is set, the pour condition above stays false for this bottle.
            isEmpty = true;
        }

    }
}
