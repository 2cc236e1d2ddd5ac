/*
 * Cooks this object using the temperature of the scene's RilliScript while it touches a collider
 * tagged Rilli. Each time the timer drains, cookpercent rises by a step that depends on the
 * temperature band, and past 100 burnpercent rises by the same step. The color blends from raw to
 * done, then from done toward black.
 */
using UnityEngine;

public class MakkaraScript : MonoBehaviour
{
    Renderer rend;
    public RilliScript rilli; 
    private float temperature;
    private Color raw, done;
    private bool cook = false;
    private float maxTimer;

    public float cookpercent = 0.0f;
    public float timer = 1.0f;
    public float burnpercent = 0.0f;

    // Start is called before the first frame update
    void Start()
    {
        done = new Color32(135, 85, 0, 255);
        raw = new Color32(255, 100, 10, 255);

        // The inspector value of timer sets the tick length, which is reused after each tick.
        maxTimer = timer;
        rend = GetComponent<Renderer>();
        rilli = FindObjectOfType<RilliScript>();

        cook = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        temperature = rilli.temperature;

        if (cook)
        {
            // Below 100 nothing happens and the timer pauses. For example, with a 1 s tick at 175
            // degrees cookpercent gains 2 per second, so it is done after 50 s, and then
            // burnpercent climbs 2 per second.
            if (temperature >= 100.0f && temperature < 150.0f)
            {
                if(timer <= 0.0f)
                {
                    cookpercent += 1.0f;
                    timer = maxTimer;
                    if (cookpercent >= 100.0f)
                    {
                        burnpercent += 1.0f;
                    }
                }
                else
                {
                    timer -= Time.deltaTime;
                }
            }
            if (temperature >= 150.0f && temperature < 200.0f)
            {
                if (timer <= 0.0f)
                {
                    cookpercent += 2.0f;
                    timer = maxTimer;
                    if (cookpercent >= 100.0f)
                    {
                        burnpercent += 2.0f;
                    }
                }
                else
                {
                    timer -= Time.deltaTime;
                }
            }
            if (temperature >= 200.0f)
            {
                if (timer <= 0.0f)
                {
                    cookpercent += 5.0f;
                    timer = maxTimer;
                    if (cookpercent >= 100.0f)
                    {
                        burnpercent += 5.0f;
                    }
                }
                else
                {
                    timer -= Time.deltaTime;
                }
            }
        }

        // At 200 cooking stops and the color is no longer updated, so it keeps its last blend.
        if (cookpercent >= 200.0f)
        {
            cook = false;
        }
        else
        {
            if (cookpercent >= 100.0f)
            {
                // Lerp clamps its fraction, so any burnpercent past 100 stays black. A tick that
                // crosses 100, such as 99 plus 2, already adds burn.
                rend.material.color = Color.Lerp(done, Color.black, (burnpercent / 100));
            }
            else
            {
                rend.material.color = Color.Lerp(raw, done, (cookpercent / 100));
            }
        }  
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Rilli")
        {
            cook = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Rilli")
        {
            cook = false;
        }
    }
}
