using UnityEngine;

public class PelialueTrigger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerExit (Collider other)
    {
        /* If you are outside "Pelialue", insert "isOutside=true" to the "Unique respawn point for every kind of player -child object */
        if (other.GetComponent<Respawn>() != null && other.transform.parent == null)
        {
            // Re-entering the area does not clear this flag. Only Respawn.resetPosition clears it.
            other.GetComponent<Respawn>().isOutside = true;
        }
        else
        {
            return;
        }
    }
}
