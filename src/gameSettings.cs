using UnityEngine;

public class gameSettings : MonoBehaviour
{
    public static gameSettings instance;
    public bool isReal = true;

    /// <summary>
    /// The first instance survives scene loads and any later copy destroys itself, so isReal
    /// carries across scenes.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }else if(instance != this)
        {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
