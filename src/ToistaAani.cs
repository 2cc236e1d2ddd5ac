using UnityEngine;
using Valve.VR.InteractionSystem;

public class ToistaAani : MonoBehaviour
{
    PlaySound sound;
    float timer = 0f;
    // Start is called before the first frame update
    void Start()
    {
        // The PlaySound on this object is looked up once.
        sound = GetComponent<PlaySound>();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
