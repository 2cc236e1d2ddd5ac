/*
 * Shows a name on this object's TextMesh: the current game reported by gaem's gams component while
 * that game is active, otherwise "No gaem".
 */
using UnityEngine;

public class GameBoard : MonoBehaviour
{
    public GameObject gaem;
    private string gameName = "Nothing";
    private Vector3 startPos;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TextMesh>().text = gameName;
        startPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (gaem == null)
        {
            gameName = "No gaem";
        }
        else
        {
            if (gaem.GetComponent<gams>().activeGame)
            {
                gameName = gaem.GetComponent<gams>().getCurrentGame();
                // A name over 10 characters, such as "Hello world!" with 12, moves the text 0.2
                // units along world left from where it started; a shorter name puts it back.
                if (gameName.Length > 10)
                {
                    transform.position = startPos + Vector3.left * 0.2f;
                }
                else
                {
                    transform.position = startPos;
                }
            }
            else
            {
                gameName = "No gaem";
            }
        }

        GetComponent<TextMesh>().text = gameName;
    }
}
