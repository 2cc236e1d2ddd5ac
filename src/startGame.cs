using UnityEngine;

public class startGame : MonoBehaviour {

    public GameObject MainMenu;
    public GameObject Options;

	// Use this for initialization
	void Start () {
        // Menu starts visible and options hidden, whatever state the scene was saved in.
        MainMenu.SetActive(true);
        Options.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
