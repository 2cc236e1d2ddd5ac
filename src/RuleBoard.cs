using UnityEngine;

public class RuleBoard : MonoBehaviour
{
    string saannoText;
    public GameObject gaem;
    // Start is called before the first frame update
    void Start()
    {
        // saannoText has not been assigned yet at this point.
        GetComponent<TextMesh>().text = saannoText;
    }

    // Update is called once per frame
    void Update()
    {
        if (gaem == null)
        {
            return;
        }
        else
        {
            /* If game is in use, it's rules show up on the rule board */
            if (gaem.GetComponent<gams>().activeGame == true)
            {
                if (gaem.GetComponent<gams>().curGamID == 0)
                {
                    saannoText = "Throw the log to topple the pins\nonly 1 pin: number = points\nseveral pins: amount of\nfallen pins = points\nGet exactly 50 points to win\n";
                }
                else if (gaem.GetComponent<gams>().curGamID == 1)
                {
                    saannoText = "Throw peabags at the holes\n- green hole = 1 point\n- blue hole = 2 points\n- red hole = 5 points\nGet 25 or more points to win\n";
                }
            }
            // The text is rewritten every frame, even when unchanged.
            GetComponent<TextMesh>().text = saannoText;
        }
    }
}
