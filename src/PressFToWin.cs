using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Keyboard hooks for testing; what winning does is left to whatever is wired to the events.
/// </summary>
public class PressFToWin : MonoBehaviour
{
    // laitetaan uni events millä aktivoituu inside komennot ettei tarvitse ottaa playerscorea ihan koskea
    public UnityEvent winTheGame;

    public KeyCode winKey;
    public UnityEvent toggleTest;
    public KeyCode toggleKey;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // GetKeyDown fires once per press, so holding the key doesn't repeat.
        if (Input.GetKeyDown(winKey))
        {
            winTheGame.Invoke();
        }


        if (Input.GetKeyDown(toggleKey))
        {
            toggleTest.Invoke();
        }
    }
}
