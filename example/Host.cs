/*
 * Drives the game from text steps instead of touch. Start resets the engine, points the persistent
 * data path at the device folder, clears the tap and drag tables, and has Scenes register
 * everything. The scene builders then fill those tables through Button, OnTap and Draggable. Run
 * splits each "verb:argument" step and hands it to Tap, Type, Drag or Device, or plays the engine
 * directly. Each step that acts on the screen ends with Engine.Step, so its effect is settled
 * before the next step runs. Obj, Add, Label and Asset are the layout helpers the scene files call
 * to stand up objects, components and resources as a scene would hold them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's side of the game: the device, the taps that the scenes wire to their buttons, and the
/// steps of the command line.
/// </summary>
public static class Host
{
    /// <summary>
    /// Maps each tappable object to what a finger on it runs. Button and OnTap write it, and Tap
    /// reads it. Only Start removes entries.
    /// </summary>
    static readonly Dictionary<GameObject, Action> taps = new Dictionary<GameObject, Action>();
    /// <summary>
    /// Maps each draggable object to a callback that gets true when the finger goes down and false
    /// when it lifts. Draggable writes it, and Drag reads it.
    /// </summary>
    static readonly Dictionary<GameObject, Action<bool>> drags = new Dictionary<GameObject, Action<bool>>();

    /// <summary>Resets the engine onto the device folder and registers the scenes and resources.</summary>
    public static void Start(string deviceFolder)
    {
        // The engine and both tables are reset first, and the data path is set before
        // Scenes.Register runs.
        Engine.Reset();
        taps.Clear();
        drags.Clear();
        Application.persistentDataPath = deviceFolder;
        // CreateDirectory does nothing when the folder already exists, so reusing a folder keeps
        // what earlier runs saved there.
        System.IO.Directory.CreateDirectory(deviceFolder);
        Scenes.Register();
    }

    public static void Run(string step)
    {
        // The step is split at the first colon only, so the argument may hold more colons:
        // "drag:fontContent:-300" gives verb "drag" and argument "fontContent:-300". A step with
        // no colon gets an empty argument.
        string[] parts = step.Split(new[] { ':' }, 2);
        string arg = parts.Length > 1 ? parts[1] : "";
        switch (parts[0])
        {
            case "tap": Tap(arg); break;
            // The invariant culture makes "0.5" parse the same on every machine locale. A bad
            // number makes float.Parse throw.
            case "wait": Engine.Play(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            // The argument is ignored, and any key step presses Escape, the key Unity reports for
            // the Android back button.
            case "key": Input.PressKey(KeyCode.Escape); Engine.Step(); break;
            case "click": Input.PressMouse(); Engine.Step(); break;
            case "type": Type(arg); break;
            case "drag":
                // The pixel count is taken after the last colon: "fontContent:-300" gives name
                // "fontContent" and -300 pixels. With no colon, cut is -1 and Substring throws.
                int cut = arg.LastIndexOf(':');
                Drag(arg.Substring(0, cut), float.Parse(arg.Substring(cut + 1), CultureInfo.InvariantCulture));
                break;
            case "device": Device(arg); break;
            // An unknown verb throws rather than reporting, so a mistyped step ends the run.
            default: throw new ArgumentException("unknown step: " + step);
        }
    }

    /// <summary>Runs what the button or item runs in the scene, as a finger on it would.</summary>
    public static void Tap(string name)
    {
        // The checks run in order: missing object, a Selectable that is not interactable, a
        // registered handler, then an InputField. A field with no handler is activated so that a
        // later type step can follow.
        GameObject go = GameObject.Find(name);
        Selectable selectable = go ? go.GetComponent<Selectable>() : null;
        if (!go) Engine.Report("tap: no " + name + " on screen");
        else if (selectable != null && !selectable.interactable) Engine.Report("tap: " + name + " is off");
        else if (taps.TryGetValue(go, out Action action)) action();
        else if (selectable is InputField field) field.ActivateInputField();
        else Engine.Report("tap: " + name + " does nothing");
        // The engine steps even when the tap was only reported, so every tap step advances it
        // once.
        Engine.Step();
    }

    /// <summary>Types on the open keyboard, then closes it.</summary>
    public static void Type(string text)
    {
        TouchScreenKeyboard keyboard = TouchScreenKeyboard.current;
        // With no keyboard open, this only reports and does not step the engine.
        if (keyboard == null) { Engine.Report("type: no keyboard is open"); return; }
        // A step separates setting the text from closing the keyboard, so the text change and the
        // close are each handled in their own step.
        keyboard.text = text;
        Engine.Step();
        keyboard.active = false;
        Engine.Step();
    }

    /// <summary>Drags the carousel by that many pixels over a fifth of a second, then lets go.</summary>
    public static void Drag(string name, float pixels)
    {
        GameObject go = GameObject.Find(name);
        // Only objects registered through Draggable can be dragged. Anything else is reported.
        if (!go || !drags.TryGetValue(go, out Action<bool> drag)) { Engine.Report("drag: no " + name + " to drag"); return; }
        // The finger goes down at the centre of the screen.
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        drag(true);
        // The finger moves in six equal parts. For 300 pixels on a 1080-wide screen, x goes 590,
        // 640, … up to 840, with one engine step after each move.
        for (int i = 1; i <= 6; i++)
        {
            Input.mousePosition = new Vector3(Screen.width / 2f + pixels * i / 6, Screen.height / 2f, 0);
            Engine.Step();
        }
        // The finger is released after the last move, and one more step lets the release take
        // effect.
        drag(false);
        Engine.Step();
    }

    public static void Device(string setting)
    {
        // The setting is split at the first "=" only. "photo" and "screen" read parts[1], which
        // throws when no "=" is given.
        string[] parts = setting.Split(new[] { '=' }, 2);
        switch (parts[0])
        {
            case "wifi": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
            case "mobile": Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork; break;
            case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
            case "camera":
                // "camera" both grants webcam permission and lists one device. "no-camera" and
                // "no-permission" each undo only one half, so the two cases can be set up
                // separately.
                Application.authorized.Add(UserAuthorization.WebCam);
                WebCamTexture.devices = new[] { new WebCamDevice { name = "Camera 0" } };
                break;
            case "no-camera": WebCamTexture.devices = new WebCamDevice[0]; break;
            case "no-permission": Application.authorized.Remove(UserAuthorization.WebCam); break;
            case "landscape-left": Input.deviceOrientation = DeviceOrientation.LandscapeLeft; break;
            case "landscape-right": Input.deviceOrientation = DeviceOrientation.LandscapeRight; break;
            case "no-ping-answer": Ping.answersHeld = true; break;
            // Raises the album chooser's success event with the given path, as if the player had
            // picked that picture.
            case "photo": EtceteraAndroidManager.RaiseAlbumChooserSucceeded(parts[1]); break;
            case "screen":
                // "1080x1920@440" splits on 'x' and '@' into width 1080, height 1920 and dpi 440.
                string[] size = parts[1].Split('x', '@');
                Screen.width = int.Parse(size[0]);
                Screen.height = int.Parse(size[1]);
                Screen.dpi = float.Parse(size[2], CultureInfo.InvariantCulture);
                break;
            default: throw new ArgumentException("unknown device setting: " + setting);
        }
    }

    // What the scenes use to lay themselves out, as the Unity editor would.

    public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        // Every object gets a RectTransform. The parent and tag are set only when given, and the
        // active state is set last.
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.parent = parent.transform;
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The optional setter runs right after AddComponent and before the component is returned. The
    /// scenes use it to fill component fields.
    /// </summary>
    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    public static Text Label(string name, GameObject parent, string text, string tag = null)
    {
        return Add<Text>(Obj(name, parent, tag), t => t.text = text);
    }

    /// <summary>
    /// Some callers pass a null onTap and then replace the entry through OnTap once the component
    /// they need exists.
    /// </summary>
    public static GameObject Button(string name, GameObject parent, Action onTap, bool active = true)
    {
        GameObject go = Obj(name, parent, null, active);
        Add<Button>(go);
        taps[go] = onTap;
        return go;
    }

    /// <summary>
    /// Overwrites any earlier handler for the object, so the last registration wins.
    /// </summary>
    public static void OnTap(GameObject go, Action onTap) { taps[go] = onTap; }
    /// <summary>A finger down on the carousel runs drag(true), and lifting it drag(false).</summary>
    public static void Draggable(GameObject go, Action<bool> drag) { drags[go] = drag; }

    /// <summary>
    /// Makes a blank asset with the given name and registers it under the path, so Resources.Load
    /// on that path finds it.
    /// </summary>
    public static T Asset<T>(string path, string name) where T : UnityEngine.Object, new()
    {
        T asset = new T { name = name };
        Resources.Register(path, asset);
        return asset;
    }
}
