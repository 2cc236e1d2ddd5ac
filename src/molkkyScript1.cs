/*
 * Runs a Mölkky-style throwing game: Start builds twelve pins and a throwing log around gameLoc,
 * and Update drives the scoring while gameGo is true. Every CheckRate seconds checkHit reads each
 * pin's rotation and velocity. Once nothing is sliding, it counts the newly toppled pins, stores
 * their points in changeScore and has rot stand them back up where they lie. Update adds
 * changeScore to Score on a later frame, drops any total over 50 to 25, and on exactly 50 plays
 * the victory sound and raises both this object's and the player's victory events. R resets pins
 * and score; P jumps the score to 50.
 */
using UnityEngine;
using UnityEngine.Events;
using Valve.VR.InteractionSystem;

//Molkkypeli, heittopeli jossa pelinappulat kaatuvat kyljelleen,
//Voitto 50p ja voittoääni.

public class molkkyScript1 : GameName {
    [System.Serializable]
    public class OnScoreUpdateEvent : UnityEvent<int> { }
    public OnScoreUpdateEvent OnScoreUpdated;

    public UnityEvent onVictory;
    public UnityEvent onReset;

    public Vector3 ModelScale;

    public Transform spawnLog;
    public Transform gameLoc;
    public GameObject LogModel;
    public GameObject[] targetModel;
    public Material[] targetMaterials;
    /// <summary>
    /// Keeps the starting CheckRate from the Inspector so the countdown can be refilled after each
    /// check.
    /// </summary>
    float maxRate;
    int targetCount = 12;
    GameObject[] target;
    bool gameGo = false;
    bool move = false;
    /// <summary>
    /// Per-pin flags indexed like target; their size is fixed at 12, matching targetCount, so
    /// checkHit and rot index them with the same i.
    /// </summary>
    bool[] falling = new bool[12];
    bool[] fallen = new bool[12];
    /// <summary>
    /// Height offset along the local up axis, used whenever a pin or the default log is placed.
    /// </summary>
    float y = 0.05f;

    public float CheckRate = 5f;

    private int Score;

    public GameObject player;

    /// <summary>
    /// Points found by checkHit that are waiting to be added to Score; checkHit adds to it and
    /// Update zeroes it once applied.
    /// </summary>
    int changeScore;

	// Use this for initialization
	void Start () {
        target = new GameObject[targetCount];
        maxRate = CheckRate;

        // Needs an object tagged Player that carries a PlayerScore component, which Update uses
        // every frame while the game runs.
        player = GameObject.FindGameObjectWithTag("Player");

        // spawn must run after target is allocated, since it fills that array.
        spawn();
        gameGo = true;
	}
	
    void Update () {
        // Debug shortcut: forcing Score to 50 makes the victory branch below fire in this same
        // frame if the game is running.
        if (Input.GetKeyDown(KeyCode.P))
        {
            Score = 50;
            OnScoreUpdated.Invoke(Score);
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            // Pins flagged by checkHit are stood upright and every pin returns to its starting
            // spot; gameGo is set again so a finished game restarts.
            resetPins();
            Score = 0;
            OnScoreUpdated.Invoke(Score);
            onReset.Invoke();
            gameGo = true;
        }
        //Kun pelaaja voittaa
        if (gameGo)
        {
            // Wins only on exactly 50. The check runs before pending points are added, so a total
            // that reaches 50 wins one frame later: Score 45 plus a lone pin 5 becomes 50 in one
            // frame and triggers victory in the next.
            if (Score == 50)
            {
                GetComponent<PlaySound>().PlayOneShotSound();
                onVictory.Invoke();
                player.GetComponent<PlayerScore>().onVictoryReached.Invoke();
                // Clearing gameGo stops scoring, hit checks and PlayerScore updates until R is
                // pressed.
                gameGo = false;
            }
            else
            {
                // Points found by checkHit are added here, one frame later, so the
                // overshoot rule below sees the new total.
                if (changeScore > 0)
                {
                    Score += changeScore;
                    OnScoreUpdated.Invoke(Score);
                    changeScore = 0;
                }
                // Overshoot rule: going past 50 drops the score to 25, e.g. 45 plus pin 8 gives
                // 53, which becomes 25 in the same frame.
                if (Score > 50)
                {
                    Score = 25;
                    OnScoreUpdated.Invoke(Score);
                }
                if (CheckRate <= 0)
                {
                    checkHit();
                    CheckRate = maxRate;
                }
                // The countdown runs in seconds of game time.
                CheckRate -= Time.deltaTime;
            }
            // Runs every frame while gameGo is set, including the frame in which victory clears
            // it.
            player.GetComponent<PlayerScore>().UpdateScore(Score);
        }
        
	}

    /// <summary>
    /// Scores one throw. A pin is flagged as falling when it is tilted 45–80 or 280–315 degrees on
    /// x or z. Only when no pin is moving are pins counted as fallen, meaning tilted past 80 and
    /// below 280 on x or z, with exactly 180 excluded. Several fallen pins score their count, and a
    /// single one scores its number (index plus one). With none fallen, nothing is scored and no
    /// pin is touched.
    /// </summary>
    void checkHit()
    {
        int touched = 0;
        int pinNumber = 0;
        move = false;
        //Tarkistaa onko pelinappula liikkeessä tai tärisemässä
        for (int i = 0; i < target.Length; i++)
        {
            // A pin counts as moving when its x or z velocity is at least 0.3 either way.
            if(Mathf.Abs(target[i].GetComponent<Rigidbody>().velocity.x) >= 0.3
                || Mathf.Abs(target[i].GetComponent<Rigidbody>().velocity.z) >= 0.3)
            {
                move = true;   
            }

            //Tarkistaa onko pelinappulat hiemn kaatuneet
            if (target[i].transform.rotation.eulerAngles.x > 45 && target[i].transform.rotation.eulerAngles.x < 80
                || target[i].transform.rotation.eulerAngles.x < 315 && target[i].transform.rotation.eulerAngles.x > 280
                || target[i].transform.rotation.eulerAngles.z > 45 && target[i].transform.rotation.eulerAngles.z < 80
                || target[i].transform.rotation.eulerAngles.z < 315 && target[i].transform.rotation.eulerAngles.z > 280)
            {
                falling[i] = true;
            }
        }
        // While anything still moves, no pin is counted; the falling flags set above stay set, and
        // the next check after CheckRate seconds tries again.
        if (!move)
        {
            for (int i = 0; i < target.Length; i++)
            {
                if (!fallen[i])
                {
                    //Tarkistaa mitkä pelinappulat ovat kaatuneet
                    if (target[i].transform.rotation.eulerAngles.x > 80 && target[i].transform.rotation.eulerAngles.x < 180
                        || target[i].transform.rotation.eulerAngles.x < 280 && target[i].transform.rotation.eulerAngles.x > 180
                        || target[i].transform.rotation.eulerAngles.z > 80 && target[i].transform.rotation.eulerAngles.z < 180
                        || target[i].transform.rotation.eulerAngles.z < 280 && target[i].transform.rotation.eulerAngles.z > 180)
                    {
                        touched++;
                        fallen[i] = true;
                        falling[i] = false;

                        // Records the last pin counted, which is what a lone fallen pin scores:
                        // index 8 falling alone gives 9 points.
                        pinNumber = i + 1;
                    }
                }
            }
        }
        // Two or more pins score one point each: indices 2 and 5 falling together give 2, not 3
        // plus 6.
        if(touched > 1)
        {
            changeScore += touched;
            touched = 0;
            // rot also uprights pins that were only tilted, so a partly tipped pin is stood back
            // up after any scoring throw.
            rot();
        }
        else if(touched == 1)
        {
            changeScore += pinNumber;
            touched = 0;
            rot();
        }
    }

    /// <summary>
    /// Builds the pins only when targetModel holds 0, 1 or 12 prefabs: one prefab is cloned for
    /// every pin, twelve are used per index, and none gives plain cylinders. targetMaterials
    /// likewise gives one material to all pins or twelve per index, and is ignored at other
    /// lengths. The log is built afterwards in every case.
    /// </summary>
    void spawn()
    {
        if(targetModel.Length == 0 || targetModel.Length == 1 || targetModel.Length == 12)
        {
            for (int i = 0; i < target.Length; i++)
            {
                //Jos ei määritelty ulkoisiin targetModeli seteihin, luo sylintereistä
                if (targetModel.Length == 1)
                {
                    target[i] = Instantiate(targetModel[0]);
                }
                else if (targetModel.Length != 4)
                {
                    if (targetModel.Length == 12)
                    {
                        target[i] = Instantiate(targetModel[i]);
                    }
                    else {
                        target[i] = GameObject.CreatePrimitive(PrimitiveType.Cylinder);
                    }
                }
                if (targetMaterials.Length == 1)
                {
                    target[i].GetComponent<MeshRenderer>().material = targetMaterials[0];
                }
                else if (targetMaterials.Length == 12)
                {
                    target[i].GetComponent<MeshRenderer>().material = targetMaterials[i];
                }
                //Jos ei Rigidbodyä pelinappulassa, luo sellainen
                if (target[i].GetComponent<Rigidbody>() == null)
                {
                    target[i].AddComponent<Rigidbody>();
                }
                //Etsii mahdollisen colladerin ja poistaa sen
                target[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                // Primitive cylinders come with a CapsuleCollider; removing capsule and box
                // colliders leaves the MeshCollider added below as the pin's only shape.
                if (target[i].GetComponent<CapsuleCollider>() != null)
                {
                    Destroy(target[i].GetComponent<CapsuleCollider>());
                }
                //Etsii mahdollisen colladerin ja poistaa sen
                if (target[i].GetComponent<BoxCollider>() != null)
                {
                    Destroy(target[i].GetComponent<BoxCollider>());
                }
                //Luo mesh collider jos ei sellaista vielä ole
                if (target[i].GetComponent<MeshCollider>() == null)
                {
                    target[i].AddComponent<MeshCollider>();
                    target[i].GetComponent<MeshCollider>().enabled = true;
                    // A MeshCollider must be convex to collide while attached to a non-kinematic
                    // Rigidbody.
                    target[i].GetComponent<MeshCollider>().convex = true;
                }
                //Pelimallin skaalaus
                if (targetModel.Length != 0)
                {
                    // Prefab pins take ModelScale from the Inspector; generated cylinders get 0.05
                    // on every axis.
                    target[i].transform.localScale = new Vector3(ModelScale.x, ModelScale.y, ModelScale.z);
                }
                else
                {
                    target[i].transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
                }
                //Aseta sijainti
                target[i].transform.rotation = gameLoc.rotation;
                // Pins stand in gameLoc's orientation turned 90 degrees about their own up axis;
                // rot uses the same rotation when it stands pins back up.
                target[i].transform.Rotate(new Vector3(0, 90f, 0));
                loc(i);
                // The constraints were set to FreezeAll before the collider swap; releasing them
                // here leaves the placed pin free to be knocked over.
                target[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
        }

        
        //Jos ei määritelty mitään ulkoista pelimallia lokille, luo sylinteri
        if (LogModel == null && spawnLog != null)
        {
            // There are four cases for the log: with spawnLog it is placed there, otherwise at
            // gameLoc's local point (1.5, y, -3). A set LogModel is cloned and scaled by
            // ModelScale, while an empty one becomes a 0.05 by 0.07 cylinder. Either way, LogModel
            // is overwritten with the created object.
            LogModel = GameObject.CreatePrimitive(PrimitiveType.Cylinder);
            LogModel.transform.localScale = new Vector3(0.05f, 0.07f, 0.05f);
            LogModel.transform.rotation = spawnLog.rotation;
            LogModel.transform.position = spawnLog.position;
        }
        else if (spawnLog != null)
        {
            LogModel = Instantiate(LogModel);
            LogModel.transform.localScale = new Vector3(ModelScale.x, ModelScale.y, ModelScale.z);
            LogModel.transform.rotation = spawnLog.rotation;
            LogModel.transform.position = spawnLog.position;
        }
        else if (LogModel != null)
        {
            LogModel = Instantiate(LogModel);
            LogModel.transform.localScale = new Vector3(ModelScale.x, ModelScale.y, ModelScale.z);
            LogModel.transform.rotation = gameLoc.rotation;
            LogModel.transform.position = gameLoc.TransformPoint(1.5f, y, -3f);
        }
        else
        {
            LogModel = GameObject.CreatePrimitive(PrimitiveType.Cylinder);
            LogModel.transform.localScale = new Vector3(0.05f, 0.07f, 0.05f);
            LogModel.transform.rotation = gameLoc.rotation;
            LogModel.transform.position = gameLoc.TransformPoint(1.5f, y, -3f);
        }
        //Onko rigidbody olemassa lokilla
        if (LogModel.GetComponent<Rigidbody>() == null)
        {
            // The log gets the same Rigidbody and convex MeshCollider setup as a pin, but it is
            // never frozen.
            LogModel.AddComponent<Rigidbody>();
        }
        if (LogModel.GetComponent<CapsuleCollider>() != null)
        {
            Destroy(LogModel.GetComponent<CapsuleCollider>());
        }
        //Tuhoaa vanhan colliderin jos sellainen löytyy
        if (LogModel.GetComponent<BoxCollider>() != null)
        {
            Destroy(LogModel.GetComponent<BoxCollider>());
        }
        //Luo Meshcollider jos sellaista ei jo ole
        if (LogModel.GetComponent<MeshCollider>() == null)
        {
            LogModel.AddComponent<MeshCollider>();
            LogModel.GetComponent<MeshCollider>().enabled = true;
            LogModel.GetComponent<MeshCollider>().convex = true;
        }
    }

    //Asettaa pelinappulat määrättyihin pisteisiin pelipakalla
    void loc(int t)
    {
        // Fixed layout in gameLoc's local space, in rows from front z -1.65 to back z 1.1: indices
        // 0–1, then 2, 9, 3, then 4, 10, 11, 5, then 6, 8, 7. Because TransformPoint is used, the
        // layout follows gameLoc's position, rotation and scale; an index outside 0–11 leaves the
        // pin where it is.
        if (t == 0)
        {
            target[t].transform.position = gameLoc.TransformPoint(-0.55f, y, -1.65f);
        }
        if (t == 1)
        {
            target[t].transform.position = gameLoc.TransformPoint(0.55f, y, -1.65f);
        }
        if (t == 2)
        {
            target[t].transform.position = gameLoc.TransformPoint(-1.1f, y, -0.75f);
        }
        if (t == 3)
        {
            target[t].transform.position = gameLoc.TransformPoint(1.1f, y, -0.75f);
        }
        if (t == 4)
        {
            target[t].transform.position = gameLoc.TransformPoint(-1.65f, y, 0.15f);
        }
        if (t == 5)
        {
            target[t].transform.position = gameLoc.TransformPoint(1.65f, y, 0.15f);
        }
        if (t == 6)
        {
            target[t].transform.position = gameLoc.TransformPoint(-1.1f, y, 1.1f);
        }
        if (t == 7)
        {
            target[t].transform.position = gameLoc.TransformPoint(1.1f, y, 1.1f);
        }
        if (t == 8)
        {
            target[t].transform.position = gameLoc.TransformPoint(0f, y, 1.1f);
        }
        if (t == 9)
        {
            target[t].transform.position = gameLoc.TransformPoint(0f, y, -0.75f);
        }
        if (t == 10)
        {
            target[t].transform.position = gameLoc.TransformPoint(-0.55f, y, 0.15f);
        }
        if (t == 11)
        {
            target[t].transform.position = gameLoc.TransformPoint(0.55f, y, 0.15f);
        }
    }

    void resetPins()
    {
        for(int i = 0; i < target.Length; i++)
        {
            // rot touches only flagged pins and clears every flag on its first pass, so unflagged
            // pins keep their current rotation while loc moves every pin back to its spot.
            rot();
            loc(i);
        }
    }

    void rot()
    {
        // Stands each flagged pin upright where it lies rather than at its start spot, then clears
        // both of its flags.
        for (int i = 0; i < target.Length; i++)
        {
            if (fallen[i] || falling[i])
            {
                target[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                target[i].transform.rotation = gameLoc.rotation;
                target[i].transform.Rotate(new Vector3(0, 90f, 0));
                // Lifts the pin by y along its own up axis. TransformPoint applies the pin's
                // scale, so for a generated cylinder (scale 0.05, y 0.05) the lift is 0.0025
                // units.
                target[i].transform.position = target[i].transform.TransformPoint(0f, y, 0f);
                target[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                fallen[i] = false;
                falling[i] = false;
            }
        }
    }

    //Debug
    private float getScore()
    {
        // Returns the int score widened to float; nothing in this class calls it.
        return Score;
    }
}
