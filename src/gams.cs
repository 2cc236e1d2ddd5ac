/*
 * Runs one spawned mini game at a time from the miniGames array. spawnGame instantiates index t,
 * and despawnGame clears the running game. Both remove old game objects by destroying everything
 * tagged tagName, which only catches objects carrying that tag. Listeners receive onGameSpawn with
 * the index, or onDeSpawn.
 */
using UnityEngine;
using UnityEngine.Events;
using Valve.VR.InteractionSystem;

public class gams : MonoBehaviour {

    public GameObject[] miniGames;
    public string tagName;

    private GameObject currentGame;

    private GameObject[] childrens;

    public bool activeGame = false;
    /// <summary>
    /// -1 means no game is running; despawnGame resets to it so that any index can spawn again.
    /// </summary>
    public int curGamID = -1;

    [System.Serializable]
    public class OnSpawnEvent : UnityEvent<int> { }
    public OnSpawnEvent onGameSpawn;
    public UnityEvent onDeSpawn;

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void spawnGame(int t)
    {
        // Requesting the index that is already running does nothing: no reload, no sound and no
        // event.
        if(curGamID != t)
        {
            if (activeGame)
            {
                childrens = GameObject.FindGameObjectsWithTag(tagName);
                for (int i = 0; i < childrens.Length; i++)
                {
                    Destroy(childrens[i]);
                }

            }

            GetComponent<Valve.VR.InteractionSystem.PlaySound>().PlayOneShotSound();

            currentGame = Instantiate(miniGames[t]);
            curGamID = t;
            activeGame = true;

            onGameSpawn.Invoke(t);
        }
        

        
    }

    public void despawnGame()
    {
        if (activeGame)
        {
            childrens = GameObject.FindGameObjectsWithTag(tagName);
            for (int i = 0; i < childrens.Length; i++)
            {
                Destroy(childrens[i]);
            }

            activeGame = false;
            curGamID = -1;

            onDeSpawn.Invoke();
        }

        
    }

    public string getCurrentGame()
    {
        return currentGame.GetComponent<GameName>().getName();
    }

}
