// Stand-in for the Oculus integration (OVRInput, OVRManager.display, OVRCameraRig): the A, B, X
// and Y buttons that the host presses, a display that prints "recentered", and a plain rig.
using System.Collections.Generic;
using UnityEngine;

public static class OVRInput
{
    public enum RawButton { None, A, B, X, Y }
    public enum Controller { Active }

    static HashSet<RawButton> next = new HashSet<RawButton>(), down = new HashSet<RawButton>();

    /// <summary>The host presses a button; GetDown is true in the next frame.</summary>
    public static void Press(RawButton button) => next.Add(button);
    internal static void Advance() { down = next; next = new HashSet<RawButton>(); }
    internal static void Reset() { next.Clear(); down.Clear(); }

    public static bool GetDown(RawButton button, Controller controller = Controller.Active) => down.Contains(button);
}

public class OVRDisplay
{
    public void RecenterPose() => Host.Print("recentered");
}

public class OVRManager : MonoBehaviour
{
    public static OVRDisplay display = new OVRDisplay();
}

public class OVRCameraRig : MonoBehaviour { }
