using UnityEngine;

public class GameName : MonoBehaviour
{
    public string gameName;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Returns the name as set in the inspector; nothing in this class changes it.
    /// </summary>
    public string getName()
    {
        return gameName;
    }
}
