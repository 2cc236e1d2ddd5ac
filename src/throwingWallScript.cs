/*
 * Runs a throw-at-the-wall game: Start places the field at gameLoc, creates the throwable items
 * and collects every throwingWallHoleScript in the scene. Update polls all holes every checkRate
 * seconds, adds each hole's pending points to Score, and declares victory once Score reaches
 * WinScore; R restarts the game. PlayerScore on the Player-tagged object is updated every frame.
 */
using UnityEngine;
using UnityEngine.Events;

//Heitto peli: Yritä osua level seinän aukkoihin
public class throwingWallScript : GameName {
    [System.Serializable]
    public class OnScoreUpdateEvent : UnityEvent<int> { }
    public OnScoreUpdateEvent OnScoreUpdated;

    public UnityEvent onVictory;
    public UnityEvent onReset;

    //Mitä heitetään
    public GameObject[] throwItems;

    //Rekisteröi aukot kentälle spawn
    throwingWallHoleScript[] holes;
    GameObject[] targets;

    //2 vaihtoehto itemille
    public Transform itemSpawn;

    //kentän position
    public Transform gameLoc;

    //Pisteyttäminen
    private int Score;
    /// <summary>
    /// Starting checkRate, used to refill the countdown after each poll.
    /// </summary>
    float maxRate;
    public float checkRate = 5f;
    public int WinScore = 20;

    public GameObject player;

    bool gameOn = false;
	
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player");

        maxRate = checkRate;

        //Kenttä paikalleen
        transform.position = gameLoc.position;
        // Each entry is replaced by the object created for it. A null slot becomes a 0.07 cube,
        // while a prefab is cloned and the first five get blue, red, green, magenta and cyan;
        // later ones keep their material. All items are tagged miniGame, the tag KapulaSound plays
        // its sound for.
        for (int i = 0; i < throwItems.Length; i++)
        {
            //Luo itemit- jos ei prefabia -> cube: jos prefab asetettu ne siltä
            if (!throwItems[i])
            {
                throwItems[i] = GameObject.CreatePrimitive(PrimitiveType.Cube);
                throwItems[i].transform.localScale = new Vector3(0.07f, 0.07f, 0.07f);
            }
            else
            {
                throwItems[i] = Instantiate(throwItems[i]);
                if(i == 0)
                {
                    throwItems[i].GetComponent<MeshRenderer>().material.color = Color.blue;
                }
                if (i == 1)
                {
                    throwItems[i].GetComponent<MeshRenderer>().material.color = Color.red;
                }
                if (i == 2)
                {
                    throwItems[i].GetComponent<MeshRenderer>().material.color = Color.green;
                }
                if (i == 3)
                {
                    throwItems[i].GetComponent<MeshRenderer>().material.color = Color.magenta;
                }
                if (i == 4)
                {
                    throwItems[i].GetComponent<MeshRenderer>().material.color = Color.cyan;
                }
            }

            //Perus spawn on level, mutta jos määrätty käytetään määrättyä
            if (itemSpawn)
            {
                throwItems[i].transform.position = itemSpawn.position;
            }
            else
            {
                // Without itemSpawn, items start at local point (0.25, 0.5, 0.25) of this object.
                throwItems[i].transform.position = this.transform.TransformPoint(new Vector3(0.25f, 0.5f, 0.25f));
            }
            //Tägätään miniGamen objekteiksi
            throwItems[i].transform.tag = "miniGame";
        }

        //Haetaan levelistä ja asetetaan aukkoihin lähtöpaikka, default = itemspawn, jos ei asetettu aukkoon.
        holes = FindObjectsOfType<throwingWallHoleScript>();
        // targets runs parallel to holes. Holes without a spawnLocation get itemSpawn, so items
        // that hit them return to the shared start point.
        targets = new GameObject[holes.Length];

        for(int b = 0; b < holes.Length; b++)
        {
            targets[b] = holes[b].gameObject;
            if(holes[b].spawnLocation == null && itemSpawn)
            {
                holes[b].spawnLocation = itemSpawn.gameObject;
            }
        }

        gameOn = true;
	}

    // Update is called once per frame
    void Update()
    {
        //Peli voitetaan kun sovittu lukema menee rikki
        if (Score >= WinScore && gameOn)
        {
            // Checked before the poll below, so a poll that reaches WinScore wins on the next
            // frame; clearing gameOn makes this fire once per round.
            onVictory.Invoke();
            player.GetComponent<PlayerScore>().onVictoryReached.Invoke();
            gameOn = false;
        }



        //peli nollataan painamalla r
        if (Input.GetKeyDown(KeyCode.R))
        {
            Score = 0;
            OnScoreUpdated.Invoke(Score);
            onReset.Invoke();
            gameOn = true;
        }


        if (gameOn)
        {
            if (checkRate <= 0)
            {
                //Tarkastus mallin scorreen
                for (int i = 0; i < targets.Length; i++)
                {
                    // getAddScore returns the hole's pending points and clears them. A hole stores
                    // only its latest PointValue, so several hits on one hole between polls count
                    // once. Hits made while gameOn is false stay pending until the first poll
                    // after R.
                    Score += targets[i].GetComponent<throwingWallHoleScript>().getAddScore();
                }
                checkRate = maxRate;
                OnScoreUpdated.Invoke(Score);
            }
            else
            {
                checkRate -= Time.deltaTime;
            }
        }

        // Runs even after victory, because it sits outside the gameOn check.
        player.GetComponent<PlayerScore>().UpdateScore(Score);
    }

    //Debug
    private int getScore()
    {
        // Private and not called anywhere in the class.
        return Score;
    }
}
