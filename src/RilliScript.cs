/*
 * Turns on when a Tulitikkuaski-tagged collider enters after at least two SytytysNesteBallo-tagged
 * colliders have entered; this shows firechild and plays Noniin. While it is on, Update raises
 * temperature by 5 on each timer expiry until maxtemperature, then switches to cooling, which
 * lowers it by 1 every 2 seconds down to 20, where firechild is hidden. burn reads isOn to decide
 * whether to ignite.
 */
using UnityEngine;
using Valve.VR.InteractionSystem;


public class RilliScript : MonoBehaviour {

    public PlaySound Noniin;
    private Renderer rend;

    public bool isOn = false;
    public bool isCooling = false;
    private ParticleSystem fire;
    public GameObject firechild;
    private Color[] colors;

    public KeyCode turnOnKey;

    private bool sayNoniin = false;

    public int SytytysNesteBalloMaara = 0;

    public float temperature = 0;
    public float maxtemperature = 250;

    /// <summary>
    /// Countdown shared by heating and cooling; the first heating step waits this initial 5
    /// seconds, and later steps wait 2.
    /// </summary>
    public float timer = 5;

	// Use this for initialization
	void Start () {
        if (firechild != null) fire = firechild.GetComponent<ParticleSystem>();
        rend = GetComponent<Renderer>();
        isOn = false;
        firechild.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

        if (isOn)
        {
            if (fire != null)
            {
                if (!fire.isPlaying)
                {
                    fire.Play();
                }
            }

            // Example with the defaults: from 0, reaching 250 takes 50 steps of 5, about 5 + 49×2
            // = 103 seconds, after which cooling begins.
            if (temperature >= maxtemperature)
            {
                isOn = false;
                isCooling = true;
            }
            else if (timer <= 0)
            {
                temperature += 5;
                timer = 2;
            }

            else
            {
                timer -= Time.deltaTime;
            }
        }

        // Not an else branch, so the frame that reaches maxtemperature also starts cooling.
        if (!isOn)
        {
            if (isCooling)
            {
                if (temperature <= 20)
                {
                    if (fire != null)
                    {
                        if (firechild.activeSelf)
                        {
                            firechild.SetActive(false);
                        }
                    }

                    isCooling = false;
                }
                else if (timer <= 0)
                {
                    temperature -= 1;
                    timer = 2;
                }
                else
                {
                    timer -= Time.deltaTime;
                }
            }
        }

        
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Tulitikkuaski" && SytytysNesteBalloMaara >= 2)
        {
            isOn = true;
            isCooling = false;
            firechild.SetActive(true);

            // sayNoniin limits this sound to the first lighting.
            if (!sayNoniin)
            {
                Noniin.PlayOneShotSound();
                sayNoniin = true;
            }
          
            
        }

        if (other.tag == "SytytysNesteBallo")
        {
            SytytysNesteBalloMaara++;
             if(SytytysNesteBalloMaara >= 2)
             {
                Noniin.PlayOneShotSound();
            }
        }

        if (other.tag == "Untagged")
        {
 
        }
    }
}
