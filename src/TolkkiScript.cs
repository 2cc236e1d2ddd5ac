using UnityEngine;

public class TolkkiScript : MonoBehaviour
{

    public bool isEmpty = false; // if tank is empty
    public bool isOpen = false; // tark is open

    float m_juomanMaara = 100;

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
    }
}
