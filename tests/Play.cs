using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics and PlayerPrefs, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes from empty prefs, as a player would.</summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.Open(null);
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        Menu_Manager.isPlay = false;
        Game_Manager.isLevel_Continue = false;
        destroy_this.CheckPoint_counter = 0;
        collisionDetect.isWaterDetected = collisionDetect.environment_collision = false;
        plane_activator.is_missionTimeOver = false;
        HeliController.isPlane_hitted = false;
        Scenes.Install();
    }

    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Host.Frame(0.02f);
    }

    /// <summary>Opens the store first, as a player does, then the level.</summary>
    protected static void OpenLevel(int n)
    {
        Load("Menu");
        Load("level" + n);
    }

    protected static void Wait(float seconds)
    {
        for (int i = (int)System.Math.Round(seconds / 0.02f); i > 0; i--) Host.Frame(0.02f);
    }

    protected static void Press()
    {
        Host.PressKey(KeyCode.Escape);
        Host.Frame(0.02f);
    }

    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
    protected static bool Playing(string sound) => GameObject.Find(sound).GetComponent<AudioSource>().isPlaying;
    protected static Store_Manager Store => Store_Manager.instance;
    protected static Game_Manager Game => Game_Manager.instance;
}

/// <summary>Records the messages a script is sent.</summary>
public class Recorder : MonoBehaviour
{
    public readonly List<string> calls = new List<string>();

    void level1_Button() => calls.Add("level1_Button");
    void level3_Button() => calls.Add("level3_Button");
    void fuel_end_force() => calls.Add("fuel_end_force");
}
