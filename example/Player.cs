using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the garage, turns each command into a touch, a tilt, a hit or a
/// wait, runs one frame after it, and prints the screen.
/// </summary>
public static class Player
{
    /// <summary>
    /// Seconds in one frame.
    /// </summary>
    public const float Frame = 0.1f;

    const string Help = "commands: click NAME, press NAME, release NAME, select NAME N, slide NAME X, tilt X, "
        + "wait SECONDS, crash, pass, show, help, quit";

    /// <summary>
    /// Registers the scenes once and loads the garage.
    /// </summary>
    public static void Start()
    {
        if (!registered)
            Scenes.Register();
        registered = true;
        EngineHost.QuitRequested = false;
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        EngineHost.RunFrame(Frame);
        EngineHost.RunFrame(Frame);
    }

    static bool registered;

    /// <summary>
    /// Runs one command and then one frame; false once the game should end.
    /// </summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        string arg = words.Length > 1 ? words[1] : "";
        float number;
        bool found = true;
        bool hasNumber = float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        switch (words[0])
        {
            case "click":
                found = Act(arg, go => EngineHost.Click(go), typeof(Button));
                break;
            case "press":
                found = Act(arg, EngineHost.PointerDown, typeof(Transform));
                break;
            case "release":
                found = Act(arg, EngineHost.PointerUp, typeof(Transform));
                break;
            case "select" when words.Length == 3 && hasNumber:
                found = Act(arg, go => go.GetComponent<Dropdown>().value = (int)number, typeof(Dropdown));
                break;
            case "slide" when words.Length == 3 && hasNumber:
                found = Act(arg, go => go.GetComponent<Slider>().value = number, typeof(Slider));
                break;
            case "tilt" when hasNumber:
                Input.acceleration = new Vector3(number, 0, 0);
                break;
            case "wait" when hasNumber:
                for (int i = 1; i < Math.Round(number / Frame); i++)
                    EngineHost.RunFrame(Frame);
                break;
            case "crash":
                found = PlayerCar("OnCollisionEnter", new Collision());
                break;
            case "pass":
                found = PlayerCar("OnTriggerExit", null);
                break;
            case "show":
                Console.Write(Screen());
                break;
            case "help":
                Console.WriteLine(Help);
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + line + " (" + Help + ")");
                return true;
        }
        if (!found)
            return true;
        int loads = EngineHost.Loads;
        EngineHost.RunFrame(Frame);
        // A scene loaded at the end of the frame shows after its first frame has run.
        if (EngineHost.Loads != loads)
            EngineHost.RunFrame(Frame);
        return !EngineHost.QuitRequested;
    }

    /// <summary>
    /// Acts on the front-most active object of that name that has the component, or on a button
    /// drawn over it, which takes the touch.
    /// </summary>
    static bool Act(string name, Action<GameObject> act, Type component)
    {
        GameObject found = null;
        foreach (GameObject root in EngineHost.Roots)
        {
            foreach (Transform t in root.transform.GetComponentsInChildren<Transform>(false))
            {
                if (t.name == name && t.gameObject.GetComponent(component) != null)
                    found = t.gameObject;
                else if (found != null && t.GetComponent<Button>() != null && t.position == found.transform.position)
                    found = t.gameObject;
            }
        }
        if (found == null)
            Console.WriteLine("no " + component.Name.ToLower() + " named " + name + " is showing");
        else
            act(found);
        return found != null;
    }

    static bool PlayerCar(string message, object value)
    {
        foreach (GameObject root in EngineHost.Roots)
        {
            if (root.GetComponent<LineCarControl>() != null)
            {
                root.SendMessage(message, value);
                return true;
            }
        }
        Console.WriteLine("no car is racing");
        return false;
    }

    /// <summary>
    /// Each active object that shows something, indented under its parent: a text's text, an
    /// image's fill under 1 and colour, a button that is not interactable, a dropdown's or
    /// slider's value, a car's position and colour, a highlight on the button it marks.
    /// </summary>
    public static string Screen()
    {
        var screen = new StringBuilder();
        foreach (GameObject root in EngineHost.Roots)
            screen.Append(Describe(root, 0));
        return screen.ToString();
    }

    static string Describe(GameObject go, int depth)
    {
        if (!go.activeSelf)
            return "";
        var below = new StringBuilder();
        for (int i = 0; i < go.transform.childCount; i++)
            below.Append(Describe(go.transform.GetChild(i).gameObject, depth + 1));
        bool plain = go.GetComponent<Behaviour>() == null && go.GetComponent<Renderer>() == null;
        var line = new StringBuilder(new string(' ', 2 * depth) + go.name);
        Text text = go.GetComponent<Text>();
        if (text != null)
            line.Append(": " + text.text);
        Image image = go.GetComponent<Image>();
        if (image != null && image.fillAmount < 1)
            line.Append(" fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        if (image != null && !image.color.Equals(Color.white))
            line.Append(" " + image.color);
        Button button = go.GetComponent<Button>();
        if (button != null && !button.interactable)
            line.Append(" (not interactable)");
        if (image != null && button == null)
            line.Append(Marks(go));
        if (go.GetComponent<Dropdown>() != null)
            line.Append(" = " + go.GetComponent<Dropdown>().value);
        if (go.GetComponent<Slider>() != null)
            line.Append(" = " + go.GetComponent<Slider>().value.ToString(CultureInfo.InvariantCulture));
        if (go.transform.localScale != Vector3.one)
            line.Append(" scale " + go.transform.localScale);
        Renderer renderer = go.GetComponent<Renderer>();
        if (renderer != null)
            line.Append(" at " + go.transform.position + " " + renderer.material.color);
        if (!plain && text == null && image == null && renderer == null && below.Length == 0
            && go.GetComponent<Dropdown>() == null && go.GetComponent<Slider>() == null)
            return "";
        return line.AppendLine().Append(below).ToString();
    }

    /// <summary>
    /// " on NAME" when the image sits where an active button beside it does.
    /// </summary>
    static string Marks(GameObject image)
    {
        Vector3 at = image.transform.position;
        foreach (Button b in image.transform.parent.GetComponentsInChildren<Button>(false))
        {
            if (b.transform.position == at)
                return " on " + b.name;
        }
        return "";
    }
}
