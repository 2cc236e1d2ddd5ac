using UnityEngine;

public class VesiBalloScript : MonoBehaviour
{
    float deleteTimer = 5f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each balloon lasts 5 s, the same as Neste's spawn interval, so a pour keeps about one
        // alive at a time.
        deleteTimer -= Time.deltaTime;
        /* The balloon is deleted after given time */
        if (deleteTimer <= 0)
        {
            Destroy(gameObject);
        }
    }
}
