using UnityEngine;

public class Respawn : MonoBehaviour
{
    public Transform respawnPoint;

    public bool isOutside = false;
    public float timer = 20f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isOutside == true)
        {
            /* If you are outside "Pelialue" for given time, you respawn to the unique starting point of your kind of object */
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                resetPosition();
            }
        }
    }

    void resetPosition ()
    {
        /* Position and rotation are reset back as default */
        transform.position = respawnPoint.position;
        transform.rotation = respawnPoint.rotation;

        isOutside = false;
        // The next exit gets the full 20 s again.
        timer = 20f;
    }
}
