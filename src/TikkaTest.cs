using UnityEngine;

public class TikkaTest : MonoBehaviour {
    

	// Use this for initialization
	void Start () {

        Rigidbody rb;

        // Needs a Rigidbody on this object.
        rb = (Rigidbody)this.gameObject.GetComponent(typeof(Rigidbody));
        // Keeps the body at rest until something wakes it.
        rb.Sleep();

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
