// The start: loads a scene, then plays the engine's host. Each line of standard input is one of the
// player's actions (see README.md); after each, but wait, one frame runs.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Valve.VR;
using Valve.VR.InteractionSystem;

public static class Program
{
    public static void Main(string[] args)
    {
        // A first argument that parses as an integer picks the build index; no argument, or one
        // like "x", starts scene 0.
        Start(args.Length > 0 && int.TryParse(args[0], out int scene) ? scene : 0);
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null) Command(line);
    }

    /// <summary>Forgets the world, loads the scene of that build index and runs its first frame.</summary>
    public static void Start(int scene)
    {
        Host.Reset();
        Scenes.Register();
        Host.LoadScene(scene);
        Host.Step();
    }

    /// <summary>
    /// The match is exact and case-sensitive. If several objects share a name, only the first in
    /// SceneObjects is ever reached, and no match gives null.
    /// </summary>
    public static GameObject Find(string name) => Host.SceneObjects.FirstOrDefault(o => o.name == name);

    /// <summary>Runs one command of the player's and, but for wait, one frame.</summary>
    public static void Command(string line)
    {
        // A null separator splits on any whitespace, and dropping empty entries lets extra spaces
        // pass while a blank line yields no words.
        var w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || Host.QuitRequested) return;
        try
        {
            // A rejected command, or a number that fails to parse in Num, echoes "? " with the
            // line and runs no frame; only FormatException is caught here.
            if (!Do(w)) { Host.Out.WriteLine("? " + line); return; }
        }
        catch (FormatException) { Host.Out.WriteLine("? " + line); return; }
        // wait has already stepped its own frames in Do, so it gets none here.
        if (w[0] != "wait") Host.Step();
    }

    static bool Do(string[] w)
    {
        GameObject g = w.Length > 1 ? Find(w[1]) : null;
        if (w[0] == "wait" && w.Length == 2)
        {
            // Frames = seconds / frame time, rounded: at 0.02 s a frame, "wait 1" runs 50 and
            // "wait 0.005" runs none; a quit ends the loop early.
            for (int i = (int)Math.Round(Num(w[1]) / Host.FrameTime); i > 0 && !Host.QuitRequested; i--) Host.Step();
            return true;
        }
        if (w[0] == "key" && w.Length == 2 && Enum.TryParse(w[1], out KeyCode key)) { Input.Press(key); return true; }
        if ((w[0] == "press" || w[0] == "release") && (w.Length == 2 || w.Length == 3)) return Button(w[1], w[0] == "press", w.Length < 3 || w[2] != "left");
        if (g == null) return false;
        switch (w[0])
        {
            case "move" when w.Length == 5: g.transform.position = Vec(w, 2); return true;
            case "move" when w.Length == 3 && Find(w[2]) is GameObject other: g.transform.position = other.transform.position; return true;
            case "turn" when w.Length == 5: g.transform.rotation = Quaternion.Euler(Vec(w, 2)); return true;
            case "grab" when w.Length <= 3:
                // Any third word but "left" picks the right hand; the object is parented to that
                // hand, snapped to its position and made kinematic if it has a Rigidbody.
                var hand = Find(w.Length == 3 && w[2] == "left" ? "LeftHand" : "RightHand").transform;
                g.transform.parent = hand;
                g.transform.position = hand.position;
                Kinematic(g, true);
                return true;
            case "drop" when w.Length == 2:
                // Only a parent with a Hand is asked to detach; otherwise the object keeps its
                // parent, yet its body still turns non-kinematic.
                g.transform.parent?.GetComponent<Hand>()?.DetachObject(g);
                Kinematic(g, false);
                return true;
            case "send" when w.Length == 3 || w.Length == 4:
                // The fourth word becomes a float if it parses in the invariant culture, else the
                // object of that name: "3" passes 3f, "Axe" passes the Axe object.
                object arg = w.Length < 4 ? null : float.TryParse(w[3], NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : Find(w[3]);
                if (w.Length == 4 && arg == null) return false;
                g.SendMessage(w[2], arg);
                return true;
            case "show" when w.Length == 2: Show(g); return true;
        }
        return false;
    }

    static bool Button(string name, bool press, bool right)
    {
        int hand = right ? SteamVR_Controller.RightIndex : SteamVR_Controller.LeftIndex;
        // Trigger and ApplicationMenu reach SteamVR only. Other names must be OVRInput.RawButton
        // values other than None, and A is mirrored to SteamVR's A. OVRInput only ever receives
        // presses.
        if (name == "Trigger") SteamVR_Controller.Press(hand, EVRButtonId.k_EButton_SteamVR_Trigger, press);
        else if (name == "ApplicationMenu") SteamVR_Controller.Press(hand, EVRButtonId.k_EButton_ApplicationMenu, press);
        else if (Enum.TryParse(name, out OVRInput.RawButton b) && b != OVRInput.RawButton.None)
        {
            if (b == OVRInput.RawButton.A) SteamVR_Controller.Press(hand, EVRButtonId.k_EButton_A, press);
            if (press) OVRInput.Press(b);
        }
        else return false;
        return true;
    }

    static void Kinematic(GameObject g, bool on)
    {
        if (g.GetComponent<Rigidbody>() is Rigidbody r) r.isKinematic = on;
    }

    static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    static Vector3 Vec(string[] w, int i) => new Vector3(Num(w[i]), Num(w[i + 1]), Num(w[i + 2]));

    static void Show(GameObject g)
    {
        Host.Out.WriteLine(g.name + (g.activeInHierarchy ? " active" : " inactive") + " position " + g.transform.position + " rotation " + g.transform.eulerAngles);
        foreach (var c in g.GetComponents<Component>())
        {
            if (c is Transform) continue;
            // Keeps public instance fields and readable, non-indexed properties, minus those
            // declared on Component and UnityEngine.Object themselves. Methods and other members
            // map to a null name and are dropped, as are UnityEvent-typed members.
            var parts = c.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public)
                .Where(m => m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object))
                .Select(m => m is FieldInfo f ? (m.Name, f.FieldType, (Func<object>)(() => f.GetValue(c)))
                    : m is PropertyInfo p && p.CanRead && p.GetIndexParameters().Length == 0 ? (m.Name, p.PropertyType, () => p.GetValue(c))
                    : (null, null, null))
                .Where(m => m.Name != null && !IsEvent(m.FieldType))
                .Select(m => m.Name + "=" + Value(m.Item3));
            Host.Out.WriteLine(string.Join(" ", new[] { c.GetType().Name }.Concat(parts)));
        }
    }

    static bool IsEvent(Type t) => t != null && (t.Namespace == "UnityEngine.Events" || IsEvent(t.BaseType));

    static string Value(Func<object> get)
    {
        // Reflection wraps a getter's exception in TargetInvocationException, so the inner type's
        // name, such as NullReferenceException, is printed in place of the value.
        try { return Text(get()); }
        catch (TargetInvocationException e) { return e.InnerException.GetType().Name; }
    }

    /// <summary>
    /// Case order matters: Material is a UnityEngine.Object and string is IEnumerable, so each is
    /// tested first. Floats round to four places, and adding 0.0 turns -0 into 0, so -0.00001
    /// prints "0". Escaped newlines keep one output line per component.
    /// </summary>
    static string Text(object v) => v switch
    {
        null => "null",
        Material m => m.color.ToString(),
        UnityEngine.Object o => o ? o.name : "null",
        float f => (Math.Round(f, 4) + 0.0).ToString(CultureInfo.InvariantCulture),
        string s => s.Replace("\n", "\\n"),
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]",
        IFormattable x => x.ToString(null, CultureInfo.InvariantCulture),
        _ => v.ToString()
    };
}
