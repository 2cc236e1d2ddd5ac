using UnityEngine;

/// <summary>
/// A pointer target: Toggle switches the target object on when it is off, and off when it is on.
/// </summary>
public class UIElement : MonoBehaviour
{
    public GameObject target;

    public void Toggle()
    {
        target.SetActive(!target.activeSelf);
    }
}
