using UnityEngine;

public class VesiSadeScript : MonoBehaviour
{
    public GameObject vesisade1;
    public GameObject vesisade2;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        /* When you step into the shower area */
        if (other.tag == "Player")
        {
            // The collider tagged Player must carry its own ParticleSystem. It is stopped while
            // the shower runs and restarted on exit.
            other.GetComponent<ParticleSystem>().Stop();
            vesisade1.GetComponent<ParticleSystem>().Play();
            vesisade2.GetComponent<ParticleSystem>().Play();
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<ParticleSystem>().Play();
            vesisade1.GetComponent<ParticleSystem>().Stop();
            vesisade2.GetComponent<ParticleSystem>().Stop();
        }
    }
}
