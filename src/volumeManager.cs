/*
 * Adjusts the global AudioListener.volume in steps and mirrors it in volume. Start moves an
 * out-of-range value back by 0.1. UpdateVolume adds or subtracts i/100, undoes a step that lands
 * at or past the limits of -0.1 and 1.1, then plays testSound as feedback.
 */
using UnityEngine;
using Valve.VR.InteractionSystem;

public class volumeManager : MonoBehaviour {
    public PlaySound testSound;

    public float volume;

    private float maxVolume = 1.1f;

    private float minVolume = -0.1f;

    // Use this for initialization
    void Start () {

        // alustaessa jos tippuu minMaxien ulkopuolelle tulisi korjaa niitten rajoihin
        volume = AudioListener.volume;
        if (volume >= maxVolume)
        {
            AudioListener.volume -= 0.1f;
            volume -= 0.1f;
        }

        if (volume <= minVolume)
        {
            AudioListener.volume += 0.1f;
            volume += 0.1f;
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// i is in hundredths, so an i of 10 changes the volume by 0.1.
    /// </summary>
    public void UpdateVolume(float i, bool add = false) { // säätempi = 100
        if (volume < maxVolume && volume > minVolume)
        {
            if (add)
            {
                AudioListener.volume += i / 100;
            }
            else
            {
                AudioListener.volume -= i / 100;
            }

            volume = AudioListener.volume;
            // A step that carries the reading to a limit is taken back by the same i/100, so the
            // stored volume stays strictly inside the range that the guard above requires.
            if (volume >= maxVolume)
            {
                volume -= i / 100;
                AudioListener.volume = volume;
            }

            if (volume <= minVolume)
            {
                volume += i / 100;
                AudioListener.volume = volume;
            }

            if (testSound != null && testSound.GetComponent<PlaySound>() != null)
            {
                testSound.GetComponent<PlaySound>().PlayOneShotSound();
            }
        }

    }
}
