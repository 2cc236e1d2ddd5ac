/*
 * Fades this object's UI Text from StartColor to the color it had when Start ran, over
 * DeltaTimeDevider seconds, then removes this component. Setting HoldRun pauses the fade.
 */
using UnityEngine;
using UnityEngine.UI;

public class youDied : MonoBehaviour
{
    public Color StartColor;
    public float DeltaTimeDevider;
    public bool HoldRun = false;
    private Text tempText;
    private Color FinalColor;
    private float FadeInTime = 1f;

    void Start()
    {
        // A zero divider would make the step infinite and end the fade in one frame, so it falls
        // back to 1, which gives a one-second fade.
        if (DeltaTimeDevider == 0f)
        {
            DeltaTimeDevider = 1f;
        }
        tempText = gameObject.GetComponent<Text>();
        FinalColor = tempText.color;
        tempText.color = StartColor;
    }

    void Update()
    {
        if (!HoldRun)
        {
            if (FadeInTime >= 0)
            {
                tempText.color = Color.Lerp(FinalColor, StartColor, FadeInTime);
                FadeInTime -= Time.deltaTime / DeltaTimeDevider;
            }
            else
            {
                Destroy(this);
            }

        }

    }
}
