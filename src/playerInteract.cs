/*
 * Tracks the player's health, menu and ambient events each frame. The menu button on either
 * controller toggles the menu. Axe cuts lower health only when the shared gameSettings marks the
 * game real, and health at zero loads scene 2. Timers also roll for a small-talk sound and start
 * snowfall or rain once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Valve.VR.InteractionSystem;

public class playerInteract : MonoBehaviour
{
    public PlaySound Ilimoja, VastaAani, AahPerkele, VesiSade;

    public GameObject VesiSadeObjecti, LumiSadeObjecti;
    public GameObject[] menu;
    public float pHealt, pMaxHealt;
    public GameObject Curses, player;
    public float Cutdamage;
    private GameObject playerPos;
    private bool inMenu = false;
    private float SmallTalkArpojaTimer = 30.0f;
    private bool canSmallTalk = false;
    public int randomNumber = 5;
    public bool isVesisade = false;
    private bool runVesisadeTimer = false;
    private float vesisadeTimer = 60.0f;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < menu.Length; i++)
        {
            menu[i].SetActive(false);
        }

        // Zero health or cut damage counts as unset and gets a default of 100 or 10; max health
        // copies the starting health.
        if (pHealt == 0.0f)
        {
            pHealt = 100.0f;
        }

        playerPos = GameObject.FindGameObjectWithTag("Player");

        pMaxHealt = pHealt;

        if (Cutdamage == 0.0f)
        {
            Cutdamage = 10.0f;
        }

        // Any value other than 0 means no small talk until the first roll, 30 seconds in.
        randomNumber = 5;
    }

    // Update is called once per frame
    void Update()
    {
        if (!inMenu)
        {
            if (SteamVR_Controller.Input(SteamVR_Controller.GetDeviceIndex(SteamVR_Controller.DeviceRelation.Leftmost)).GetPressDown(SteamVR_Controller.ButtonMask.ApplicationMenu)
                    || SteamVR_Controller.Input(SteamVR_Controller.GetDeviceIndex(SteamVR_Controller.DeviceRelation.Rightmost)).GetPressDown(SteamVR_Controller.ButtonMask.ApplicationMenu))
            {
                inMenu = true;

                menu[0].SetActive(true);
                Debug.Log("set  to  active");
            }
        }
        else
        {
            for (int i = 0; i < menu.Length; i++)
            {
                if (menu[i].activeSelf)
                {
                    // Keeps each open menu panel 1.252 up and 0.5 ahead of the player in the
                    // player's local space, so it follows the player's movement and turning.
                    menu[i].transform.position = playerPos.transform.TransformPoint(0.0f, 1.252f, 0.5f);
                }
            }
            if (SteamVR_Controller.Input(SteamVR_Controller.GetDeviceIndex(SteamVR_Controller.DeviceRelation.Leftmost)).GetPressDown(SteamVR_Controller.ButtonMask.ApplicationMenu)
                || SteamVR_Controller.Input(SteamVR_Controller.GetDeviceIndex(SteamVR_Controller.DeviceRelation.Rightmost)).GetPressDown(SteamVR_Controller.ButtonMask.ApplicationMenu))
            {
                inMenu = false;
                for (int i = 0; i < menu.Length; i++)
                {
                    if (menu[i].activeSelf)
                    {
                        menu[i].SetActive(false);
                    }
                }
                Debug.Log("set  to no active");
            }
            
        }

        // Keeps this object 0.5 below the player in the player's local space.
        this.transform.position = player.transform.TransformPoint(0.0f, -0.5f, 0.0f);

        if (pHealt <= 0.0f)
        {
            SceneManager.LoadScene(2); //2 --> Kuolemaareeni
        }

        SmallTalkArpojaTimer -= Time.deltaTime;
        if (SmallTalkArpojaTimer <= 0.0f)
        {
            // The integer range excludes the upper bound, giving 0 to 9, so each 30-second roll
            // has a 1 in 10 chance of small talk.
            randomNumber = Random.Range(0, 10);
            Debug.Log(randomNumber);
            SmallTalkArpojaTimer = 30.0f;
        }

        if (randomNumber == 0)
        {
            canSmallTalk = true;
            Debug.Log("Can smallTalk!");
            // Moving off 0 to a value the roll can't produce makes the sound play only once per
            // winning roll.
            randomNumber = 22;
        }

        if (canSmallTalk)
        {
            Ilimoja.PlayOneShotSound();
            canSmallTalk = false;
        }

        // This is a 1 in 50 roll every frame, so the 60-second countdown starts after about 50
        // frames on average.
        if (Random.Range(0, 50) == 0 && !runVesisadeTimer)
        {
            runVesisadeTimer = true;
        }

        if (runVesisadeTimer && !isVesisade)
        {
            vesisadeTimer -= Time.deltaTime;
        }

        if ((vesisadeTimer <= 0.0f) && !isVesisade)
        {
            if (!isVesisade)
            {
                // There is a one in five chance of the snow object and otherwise rain; both play
                // the same delayed sound, and isVesisade stops any further weather.
                if (Random.Range(0, 5) == 0)
                {
                    LumiSadeObjecti.SetActive(true);
                    isVesisade = true;
                    VesiSade.PlayWithDelay(10.0f);
                }
                else
                {
                    VesiSadeObjecti.SetActive(true);
                    isVesisade = true;
                    VesiSade.PlayWithDelay(10.0f);
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "axeCut")
        {
            // Only cut colliders with a parent count. The curse sound plays either way, but health
            // drops only when the game is real.
            if (other.transform.parent)
            {
                Curses.GetComponent<PlaySound>().PlayOneShotSound();
                if (FindObjectOfType<gameSettings>().isReal)
                {
                    pHealt -= Cutdamage;
                }
            }
        }
        if (other.tag == "Vihta")
        {
            VastaAani.PlayOneShotSound();
            AahPerkele.PlayWithDelay(1.0f);
        }
    }
}
