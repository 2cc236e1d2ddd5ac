using UnityEngine;

public class TeleportPoint : MonoBehaviour {

    public Vector3 Position;

	// Use this for initialization
	void Start () {
        // Until a point is set, teleport goes back to where the marker started.
        Position = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
