// Stand-in for the SteamVR plugin (SteamVR_Controller, SteamVR_TrackedObject, SteamVR_TrackedCamera,
// Valve.VR and Valve.VR.InteractionSystem): two hand controllers whose buttons the host presses,
// a tracked camera with a blank 640×480 frame, and the interaction components as plain parts.
using System.Collections.Generic;
using UnityEngine;

namespace Valve.VR
{
    public enum ETrackedDeviceClass { Controller }
    public enum EVRButtonId { k_EButton_ApplicationMenu = 1, k_EButton_A = 7, k_EButton_SteamVR_Trigger = 33 }
    public struct VRTextureBounds_t { public float uMin, vMin, uMax, vMax; }
}

namespace Valve.VR.InteractionSystem
{
    /// <summary>A sound; playing it prints "♪ NAME".</summary>
    public class PlaySound : MonoBehaviour
    {
        public void Play() => Host.Print("♪ " + name);
        public void PlayOneShotSound() => Play();
        public void PlayWithDelay(float delayTime) => Host.PlayLater(this, delayTime);
    }

    public class Hand : MonoBehaviour
    {
        /// <summary>The object leaves the hand where it is.</summary>
        public void DetachObject(GameObject objectToDetach, bool restoreOriginalParent = true)
        {
            // restoreOriginalParent is ignored and the object is only unparented from this hand,
            // unlike the interaction system's Hand, which can put it back under its original
            // parent.
            if (objectToDetach.transform.parent == transform) objectToDetach.transform.parent = null;
        }
    }

    public class CircularDrive : MonoBehaviour { }
    public class Throwable : MonoBehaviour { }
    public class Interactable : MonoBehaviour { }
}

public class SteamVR_Controller
{
    public const int LeftIndex = 1, RightIndex = 2;
    public enum DeviceRelation { Leftmost, Rightmost }

    public class ButtonMask
    {
        public const ulong ApplicationMenu = 1ul << (int)Valve.VR.EVRButtonId.k_EButton_ApplicationMenu;
        public const ulong Trigger = 1ul << (int)Valve.VR.EVRButtonId.k_EButton_SteamVR_Trigger;
    }

    public class Device
    {
        internal ulong nextDown, nextUp, down, up;
        /// <summary>
        /// Velocities are always zero here, unlike SteamVR, which reports the controller's tracked
        /// motion.
        /// </summary>
        public Vector3 velocity => Vector3.zero;
        public Vector3 angularVelocity => Vector3.zero;
        public bool GetPressDown(ulong mask) => (down & mask) != 0;
        public bool GetPressDown(Valve.VR.EVRButtonId button) => GetPressDown(1ul << (int)button);
        public bool GetTouchDown(ulong mask) => (down & mask) != 0;
        public bool GetTouchUp(ulong mask) => (up & mask) != 0;
    }

    static readonly Dictionary<int, Device> devices = new Dictionary<int, Device>();

    public static Device Input(int deviceIndex)
    {
        if (!devices.TryGetValue(deviceIndex, out var d)) devices[deviceIndex] = d = new Device();
        return d;
    }

    /// <summary>
    /// This always gives 1 for leftmost and 2 for rightmost, whatever is connected, unlike SteamVR,
    /// which looks up the tracked devices.
    /// </summary>
    public static int GetDeviceIndex(DeviceRelation relation, Valve.VR.ETrackedDeviceClass deviceClass = Valve.VR.ETrackedDeviceClass.Controller, int relativeTo = 0) =>
        relation == DeviceRelation.Leftmost ? LeftIndex : RightIndex;

    /// <summary>The host presses or releases a button; it shows in the next frame.</summary>
    public static void Press(int deviceIndex, Valve.VR.EVRButtonId button, bool pressed)
    {
        if (pressed) Input(deviceIndex).nextDown |= 1ul << (int)button;
        else Input(deviceIndex).nextUp |= 1ul << (int)button;
    }

    internal static void Advance()
    {
        foreach (var d in devices.Values) { d.down = d.nextDown; d.up = d.nextUp; d.nextDown = d.nextUp = 0; }
    }

    internal static void Reset() => devices.Clear();
}

public class SteamVR_TrackedObject : MonoBehaviour
{
    public int index;
    public Transform origin;
}

public static class SteamVR_Utils
{
    public struct RigidTransform { public Vector3 pos; public Quaternion rot; }
}

public class SteamVR_TrackedCamera
{
    /// <summary>The headset camera: a blank frame, bounds 0–1, tracking at the origin.</summary>
    public class VideoStreamTexture
    {
        int users;
        public bool hasCamera => true;
        public bool hasTracking => true;
        public Texture2D texture { get; } = new Texture2D(640, 480);
        public Valve.VR.VRTextureBounds_t frameBounds => new Valve.VR.VRTextureBounds_t { uMin = 0, vMin = 0, uMax = 1, vMax = 1 };
        public SteamVR_Utils.RigidTransform transform => new SteamVR_Utils.RigidTransform { pos = Vector3.zero, rot = Quaternion.identity };
        public uint Acquire() => (uint)++users;
        public uint Release() => (uint)--users;
    }

    static readonly VideoStreamTexture undistorted = new VideoStreamTexture(), distorted = new VideoStreamTexture();
    public static VideoStreamTexture Source(bool undistorted) => undistorted ? SteamVR_TrackedCamera.undistorted : distorted;
}
