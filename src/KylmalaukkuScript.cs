/*
 * Keeps two items restocked at fixed spawn points. An item tagged MakkaraPaketti or Olut that
 * leaves this trigger flags a respawn, and Update spawns the flagged items once a shared
 * two-second countdown runs out. Every five seconds it also flags a MakkaraPaketti respawn if none
 * exists in the scene. Separately, it sets dActivate on Kirves colliders while they stay inside.
 */
using UnityEngine;

public class KylmalaukkuScript : MonoBehaviour
{
    public Transform MakSpawnPos, TolkSpawnPos;
    public GameObject tempmak, temptolk;
    private bool spawnMakkara = false, spawnOlut = false;

    private float timer = 2.0f;
    private float makkaratimer = 5.0f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The countdown only runs while something is pending, and two items flagged together spawn
        // on the same frame.
        if (spawnMakkara || spawnOlut)
        {
            if (timer <= 0.0f)
            {
                timer = 2.0f;
                if (spawnMakkara)
                {
                    GameObject tempObj = Instantiate(tempmak);
                    tempObj.transform.position = MakSpawnPos.position;
                    tempObj.transform.Rotate(new Vector3(0, 0, 90));
                    spawnMakkara = false;
                }

                if (spawnOlut) 
                {
                    GameObject tempObj = Instantiate(temptolk);
                    tempObj.transform.position = TolkSpawnPos.position;
                    spawnOlut = false;
                }
            }
            else
            {
                timer -= Time.deltaTime;
            }
        }

        if (makkaratimer <= 0.0f)
        {
            makkaratimer = 5.0f;
            // The search covers the whole scene by tag, so a package lying anywhere else still
            // blocks this respawn.
            if (GameObject.FindGameObjectWithTag("MakkaraPaketti") == null)
            {
                if (!spawnMakkara)
                {
                    spawnMakkara = true;
                }
            }
        }
        else
        {
            makkaratimer -= Time.deltaTime;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "MakkaraPaketti")
        {
            Debug.Log("MakkaraPaketti leaves laukku");
            spawnMakkara = true;
        }
        if (other.tag == "Olut")
        {
            Debug.Log("Olut leaves laukku");
            spawnOlut = true;
        }
        if (other.tag == "axeCut")
        {
            other.GetComponent<Kirves>().dActivate = false;
        }

    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "axeCut")
        {
            // This is set on every physics step while the collider is inside, and OnTriggerExit
            // clears it.
            other.GetComponent<Kirves>().dActivate = true;
        }
    }
}
