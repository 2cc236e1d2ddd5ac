using UnityEngine;
using Valve.VR.InteractionSystem;

public class KiuasTriggerScript : MonoBehaviour
{
    public GameObject kiuasHoyry;

    /// <summary>
    /// Splashing again within 1 s restarts the timer, so overlapping splashes add only one +10.
    /// </summary>
    public bool isHoyry = false;
    public float hoyryTimer = 1f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isHoyry == true)
        {
            /* hoyryTimer stops steam particle and raises the temperature after given time */
            if (hoyryTimer < 0)
            {
                isHoyry = false;
                kiuasHoyry.GetComponent<ParticleSystem>().Stop();
                // This runs on the first frame after the timer goes below zero, about 1 s after
                // the splash.
                GameObject.FindObjectOfType<KiuasScript>().curTemp += 10;
            }
            hoyryTimer -= Time.deltaTime;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        /* Temperature needs to be at least 60 to produce steam */
        if (GameObject.FindObjectOfType<KiuasScript>().curTemp >= 60)
        {
            /* What happens if you splash water into hot kiuas */
            if (other.tag == "VesiBallo")
            {
                hoyryTimer = 1f;
                isHoyry = true;
                kiuasHoyry.GetComponent<ParticleSystem>().Play();
                GetComponent<PlaySound>().PlayOneShotSound();
                Destroy(other.gameObject);
            }
            else if (other.tag == "Untagged") // any other object collides with kiuas
            {

                return;
            }
        }
    }
}
