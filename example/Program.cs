// The example host: plays the engine's part for the garage scripts. It lays the garage out, runs
// the frames and turns typed lines into clicks and key presses (see README). The saved game is a
// plain text file, savedgame.txt in the current folder unless a path is given.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const float FrameTime = 0.1f;

    public static void Main(string[] args)
    {
        PlayerPrefs.filePath = args.Length > 0 ? args[0] : "savedgame.txt";
        SceneManager.sceneLoaded += Scenes.Lay;
        SceneManager.LoadScene(Scenes.Garage);
        EngineLoop.Step(FrameTime);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line.Trim().Split(' ', 3));
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
        }
        // The game quits: the scene ends, so the shown car saves its setup.
        EngineLoop.EndScene();
    }

    static void Run(string[] words)
    {
        if (words[0] == "" || words[0].StartsWith("#"))
            return;
        Console.WriteLine("> " + string.Join(" ", words));
        if (words[0] == "key")
        {
            EngineLoop.keyUp = Enum.Parse<KeyCode>(words[1]);
            EngineLoop.Step(FrameTime);
        }
        else if (words[0] == "wait")
        {
            float seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
            for (float t = FrameTime / 2; t < seconds; t += FrameTime)
                EngineLoop.Step(FrameTime);
        }
        else if (words[0] == "show")
            Show(Find(words[1]), "");
        else
        {
            Click(Find(words[0]), words[1], words.Length > 2 ? Value(words[2]) : null);
            EngineLoop.Step(FrameTime);
        }
    }

    // A click as the engine's UI delivers it: a GameObject's own method, or a message to its scripts.
    static void Click(GameObject target, string method, object value)
    {
        MethodInfo own = typeof(GameObject).GetMethod(method);
        if (own != null)
            own.Invoke(target, new[] { value });
        else
            target.SendMessage(method, value);
    }

    static object Value(string text)
    {
        int i;
        float f;
        bool b;
        if (int.TryParse(text, out i))
            return i;
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
            return f;
        if (bool.TryParse(text, out b))
            return b;
        GameObject named = EngineLoop.Find(text);
        return named ? named : (object)text;
    }

    static GameObject Find(string name)
    {
        GameObject found = EngineLoop.Find(name);
        if (!found)
            throw new ArgumentException("no object named " + name);
        return found;
    }

    static void Show(GameObject go, string indent)
    {
        Console.WriteLine(indent + go.name + (go.activeSelf ? "" : " (hidden)") + Describe(go));
        foreach (Transform child in go.transform)
            Show(child.gameObject, indent + "  ");
    }

    // What a player would see of an object.
    static string Describe(GameObject go)
    {
        string seen = "";
        if (go.transform.position.ToString() != Vector3.zero.ToString())
            seen += " at " + go.transform.position;
        if (go.transform.rotation.ToString() != Quaternion.identity.ToString())
            seen += " turned " + go.transform.rotation;
        Text text = go.GetComponent<Text>();
        if (text)
            seen += " text \"" + text.text + "\"";
        Image image = go.GetComponent<Image>();
        if (image)
            seen += " colour " + image.color;
        Toggle toggle = go.GetComponent<Toggle>();
        if (toggle)
            seen += toggle.isOn ? " ticked" : " not ticked";
        Renderer renderer = go.GetComponent<Renderer>();
        if (renderer && renderer.sharedMaterial != null)
        {
            Material m = renderer.sharedMaterial;
            seen += " material " + m.name + " colour " + m.GetColor("_Color");
            foreach (string property in new[] { "_MainTex", "_Illum", "_Cube" })
                if (m.GetTexture(property) != null)
                    seen += " " + property + " " + m.GetTexture(property).name;
        }
        return seen;
    }
}
