using UnityEngine;
using Valve.VR.InteractionSystem;

/// <summary>
/// Stove state machine. Temperature moves in steps on one shared 5 s timer, and while lit one log
/// burns away every 120 s.
/// </summary>
public class KiuasScript : MonoBehaviour
{
    public PlaySound HalotLoppu;
    public PlaySound HalotVahissa;
    public PlaySound Noniin;
    public PlaySound Saunatulessa;
    public PlaySound SaunaPalo;
    /* Fire effect when the sauna burns */
    public GameObject tuli;
    /* Fire and smoke under kiuas */
    public GameObject[] logs;
    public Vector3[] logPositions;
    public GameObject log;
    public GameObject Fire;
    public GameObject Smoke;
    /* Temperature meter */
    public GameObject mittari;
    public GameObject saunanOvi;
    public AnimationCurve lampeneminen;

    public bool isSanomassa = false;
    public bool isSanomassaSaunaTulessa = false;
    bool isOn = false;
    public bool isTulessa = false;
    /* Max amount of wood */
    public int maxHalko = 8;
    /* Current amount of wood in kiuas */
    public int curHalko = 0;
    /* Temperature values of Kiuas */
    public float maxTemp = 200f;
    public float minTemp = 20f;
    public float curTemp = 20f;
    /* Timer for temperature increasing. E.g. 5 celsius every 5 seconds */
    float timer = 5f;
    float halkoTimer = 120f;
    /* Palo aika */
    float paloTime = 30f;

    // Start is called before the first frame update
    void Start ()
    {
        // Both arrays hold exactly 8 slots. maxHalko must stay at 8 or below, or curHalko indexes
        // past them when wood is added.
        logs = new GameObject[8];
        logPositions = new Vector3[8];
        if (Fire != null)
        {
            /* Set the fire under kiuas */
            Fire = Instantiate(Fire);
            Fire.transform.SetParent(transform);
            // The offset is applied in world space once, at Start.
            Fire.transform.position = this.transform.TransformPoint(-0.13f, -0.2f, 0);
            Fire.SetActive(false);
        }
        if (Smoke != null)
        {
            Smoke.SetActive(false);
        }

        /* Set the wood pieces in place */
        logPositions[0] = this.transform.TransformPoint(0.2f, -0.1f, -0.13f);
        logPositions[1] = this.transform.TransformPoint(0.2f, -0.1f, 0.01f);
        logPositions[2] = this.transform.TransformPoint(0.2f, -0.1f, 0.15f);
        logPositions[3] = this.transform.TransformPoint(0.2f, -0.1f, 0.29f);
        logPositions[4] = this.transform.TransformPoint(0.2f, 0.04f, -0.13f);
        logPositions[5] = this.transform.TransformPoint(0.2f, 0.04f, 0.01f);
        logPositions[6] = this.transform.TransformPoint(0.2f, 0.04f, 0.15f);
        logPositions[7] = this.transform.TransformPoint(0.2f, 0.04f, 0.29f);
    }

    void Update ()
    {
        /* If the temperature is max. Temperature decreases 5 degrees every 5 seconds */
        if (curTemp >= maxTemp && timer <= 0)
        {
            curTemp -= 5;
            timer = 5;
        }
        if (saunanOvi.GetComponent<SaunaDoorScript>().isDoorClosed == false)
        {
            maxTemp = 60;
        }
        else
        {
            maxTemp = 200;
        }
        /* If kiuas is on, increase temperature until */
        if (isOn == true)
        {
            // Because the check is <=, heating can overshoot by one step. With the door closed it
            // settles into 200 → 205 → 200 with the cooling step above.
            if (curTemp <= maxTemp && timer <= 0 && saunanOvi.GetComponent<SaunaDoorScript>().isDoorClosed == true)
            {
                curTemp += 5;
                timer = 5;
            }
            /* If door to sauna is opened. Temperature increases 1 degree every 5 seconds. 60 degrees max */
            else if (curTemp <= maxTemp && timer <= 0 && saunanOvi.GetComponent<SaunaDoorScript>().isDoorClosed == false)
            {
                curTemp += 1;
                timer = 5;
            }
        }
        else
        {
            // Together with the else below, this decrements both timers exactly once per frame,
            // lit or not.
            timer -= Time.deltaTime;
            halkoTimer -= Time.deltaTime;
        }
        if (isOn == false)
        {
            /* if kiuas is off, temp reduces until min temp */
            if (curTemp >= minTemp && timer <= 0)
            {
                curTemp -= 5;
                timer = 5;
            }
        }
        else
        {
            timer -= Time.deltaTime;
            halkoTimer -= Time.deltaTime;
        }

        /* Wood timer */
        if (halkoTimer <= 0 && curHalko >= 1)
        {
            curHalko--;
            halkoTimer = 120;
            Destroy(logs[curHalko]);
            if (curHalko == 1)
            {
                isSanomassa = true;
            }
        }
        /* No more wood */
        else if (isOn == true && curHalko <= 0) // kiuas is on, but no wood
        {
            Debug.Log("Halot loppu");
            Fire.SetActive(false);
            Smoke.SetActive(false);
            halkoTimer = 120;
            isOn = false;
            HalotLoppu.Play();
        }

        /* Update the temperature meter */
        mittari.GetComponent<Mittari>().lampo = curTemp / 2;


        // Plain heating peaks near 205. Reaching 250 takes extra heat, such as 10 per steam
        // splash.
        if (curTemp >= 250)
        {
            tuli.GetComponent<ParticleSystem>().Play();
            isTulessa = true;
            // paloTime is still exactly 30 only on the first burning frame, so the alarm sounds
            // once per fire.
            if (paloTime >= 30f)
            {
                Saunatulessa.PlayOneShotSound();
            }
        }

        if (isTulessa)
        {
            paloTime -= Time.deltaTime;
            /* Sauna is on fire for given time before the fire gets stinguished by water */
            if (paloTime <= 0)
            {
                /* Resets everything back to default */
                tuli.GetComponent<ParticleSystem>().Stop();
                isTulessa = false;
                GameObject.Find("sauna").GetComponent<Renderer>().material.color = Color.black;
                SaunaPalo.PlayOneShotSound();
                // Dropping to 60 ends the fire for good, since 250 is no longer met.
                curTemp = 60;
                paloTime = 30;
            }
        }
        // isSanomassa is raised when the count drops to 1 and cleared here, so the warning plays
        // once each time.
        if (curHalko == 1 && isOn == true && isSanomassa == true)
        {
            HalotVahissa.PlayOneShotSound();
            isSanomassa = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        /* If there's no wood, Kiuas cannot be turned on */
        if (curHalko > 0) // If kiuas has wood
        {
            // Lighting needs at least one log. The isPlaying check keeps repeated touches from
            // re-lighting.
            if (other.tag == "Tulitikkuaski" && Fire.GetComponent<ParticleSystem>().isPlaying == false) // Fire lighter touches kiuas
            {
                isOn = true;
                Fire.SetActive(true);
                Smoke.SetActive(true);
                Debug.Log("Kiuas is on!");
                Noniin.PlayOneShotSound();

            }

            else
            if (other.tag == "Untagged") // any other object collides with kiuas
            {
                return;
            }
        }

    }
    void OnTriggerStay(Collider other)
    {
        // Every object entering the trigger must carry a Rigidbody. Kinematic ones are ignored,
        // including the placed logs made kinematic below.
        if (other.GetComponent<Rigidbody>().isKinematic == false)
        {

            if (other.tag == "HalkoPiece" && curHalko < maxHalko) // New wood if kiuas is not full
            {
                // The thrown piece is replaced by a fresh copy with its grab components and tag
                // removed, so it cannot be picked up or counted again.
                Destroy(other.gameObject);
                logs[curHalko] = Instantiate(log);
                logs[curHalko].transform.SetParent(transform);
                Destroy(logs[curHalko].GetComponent<Throwable>());
                Destroy(logs[curHalko].GetComponent<Interactable>());
                logs[curHalko].gameObject.tag = "Untagged";
                logs[curHalko].GetComponent<Rigidbody>().isKinematic = true;
                logs[curHalko].transform.rotation = transform.rotation;
                logs[curHalko].transform.Rotate(new Vector3(0, 0, 90));
                logs[curHalko].transform.position = logPositions[curHalko];
                curHalko++;
            }
            // This also runs in the call that filled the last slot. The piece passed to Destroy
            // still exists until the end of the frame, so moving it is harmless.
            if (other.tag == "HalkoPiece" && curHalko == maxHalko) // Kiuas is full, so wood piece gets teleported away
            {
                other.transform.position = this.transform.TransformPoint(-0.8f, 0, 0);
                Debug.Log("Kiuas is full");
            }
            else if (other.tag == "Untagged") // any other object collides with kiuas
            {

                return;
            }
        }
        else
        {
            return;
        }
    }

}
