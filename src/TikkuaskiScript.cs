using UnityEngine;

/// <summary>
/// Holds a reference to a match object; OnPickUp does nothing.
/// </summary>
public class TikkuaskiScript : MonoBehaviour {
    public GameObject tulitikku;

    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
		

	}

    void OnPickUp()
    {
        
    }


}
