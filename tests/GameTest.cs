/*
 * Base for the game tests: it clears the simulated engine and prefs per test, loads the garage,
 * finds objects by name, steps time and captures console output. All of this state is static and
 * shared, so tests run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and empty prefs; scenes are laid out by the example's host.
public abstract class GameTest
{
    static GameTest()
    {
        SceneManager.sceneLoaded += Scenes.Lay;
    }

    protected GameTest()
    {
        EngineLoop.Clear();
        PlayerPrefs.DeleteAll();
    }

    protected static T Get<T>(string name)
    {
        return EngineLoop.Find(name).GetComponent<T>();
    }

    protected static bool Shown(string name)
    {
        return EngineLoop.Find(name).activeInHierarchy;
    }

    protected static GarageController Garage()
    {
        SceneManager.LoadScene(Scenes.Garage);
        // One step lets the loaded scene come up before its controller is looked up.
        EngineLoop.Step(0.1f);
        return Get<GarageController>("Garage");
    }

    protected static void Wait(float seconds)
    {
        // Starting at 0.05 gives whole 0.1 s steps without float drift adding one: Wait(1.1f) runs
        // 11 steps and Wait(0.2f) runs 2.
        for (float t = 0.05f; t < seconds; t += 0.1f)
            EngineLoop.Step(0.1f);
    }

    // What the action printed, Analytics events among it.
    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally, so a failing assertion inside the action does not leave output
            // captured.
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
