using UnityEngine;
using Valve.VR.InteractionSystem;


public class Kiroilua : MonoBehaviour {

	PlaySound sound;
	float timer = 0;
	// Use this for initialization
	void Start () {
		sound = GetComponent<PlaySound>();
	}
	
	// Update is called once per frame
	void Update () {

		// The timer only counts up and wraps to zero every 30 seconds.
		timer += Time.deltaTime;

		if(Input.GetKeyUp(KeyCode.Space))
		{
		}
		else if (timer >= 30f)
		{
			timer = 0;
		}
	}
}
