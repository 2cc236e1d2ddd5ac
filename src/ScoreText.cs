using UnityEngine;

public class ScoreText : MonoBehaviour {

    string score;

    public GameObject player;

	// Use this for initialization
	void Start () {
        // score is still null here, so the first frame shows no text until Update.
        GetComponent<TextMesh>().text = score;
    }
	
	// Update is called once per frame
	void Update () {
        if (player == null)
        {
            score = "zero";
        }
        else 
        {
            // player must carry a PlayerScore.
            score = player.GetComponent<PlayerScore>().Score.ToString();
        }
        
        GetComponent<TextMesh>().text = score;
    }
}
