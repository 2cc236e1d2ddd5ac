using UnityEngine;

public class SaunaDoorScript : MonoBehaviour
{
    /* Door State */
    public bool isDoorClosed = true;
    /* Door angle */
    float ovenKulma = 0f;
    float maxKulma = 90f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // eulerAngles.y reads 0–360, so a door swung about 5° the other way reads 355 and counts
        // as open.
        ovenKulma = transform.eulerAngles.y;
        /* Test if door is mostly closed */
        if (ovenKulma <= 10f)
        {
            isDoorClosed = true;
        }
        else
        {
            isDoorClosed = false;
        }
    }
}
