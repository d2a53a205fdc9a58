/*
 * Registers Menu and level1 to level9 as loadable scenes and builds each one in code when
 * Application.LoadLevel calls back. Every scene gets the PlaySound and admobdemo scripts; Menu
 * adds the store, and a level adds Game_Manager with its planes, fuel counter and checkpoints,
 * plus the seagull ring on level 5. Add creates a script and lets a preset fill the fields that
 * need counts or values, then Wire gives each still-empty GameObject or component field a fresh
 * active object named after it. Objects that must start hidden are switched off after wiring, so
 * LoadLevel's wake-up skips their scripts until they are activated.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code from its own scripts, in place of scene files: Menu (index 0)
/// and level1 to level9 (index N). Each inspector field gets a plain object named after it, with
/// the components that the scripts look up on it.
/// </summary>
public static class Scenes
{
    public static void Install()
    {
        // The position in this array is the build index: Menu is 0 and levelN is N, which Level
        // reads back through Application.loadedLevel.
        Application.sceneNames = new[] { "Menu" }.Concat(Enumerable.Range(1, 9).Select(n => "level" + n)).ToArray();
        Application.buildScene = Build;
    }

    static void Build(string name)
    {
        Add<PlaySound>("PlaySound");
        Add<admobdemo>("admobdemo");
        // LoadLevel sets loadedLevel before it calls this, so it already holds the index of the
        // scene being built.
        if (name == "Menu") Menu(); else Level(Application.loadedLevel);
    }

    static void Menu()
    {
        new GameObject("Main_Menu").AddComponent<Menu_Manager>();
        var store = Add<Store_Manager>("Store_Manager", s =>
        {
            s.players = Objects("players", 4);
            s.plane_specifications = Objects("plane_specifications", 4);
            s.cash_Menu = Objects("cash_Menu", 3).Select(g => g.AddComponent<Text>()).ToArray();
            // One price per plane, in the same order as players; the first plane costs nothing.
            s.prices_Val = new[] { 0, 5000, 20000, 40000 };
            s.cash_not_enough = With<Text>("cash_not_enough");
        });
        // These objects exist only once Wire has run inside Add, and of the planes only the first
        // stays visible.
        Hide(store.players[1], store.players[2], store.players[3], store.level, store.inapp_cash_dialogue);
    }

    static void Level(int n)
    {
        var gm = Add<Game_Manager>("Game_Manager", g =>
        {
            g.current_Level = n;
            // Level 1 is the demo level and level 5 the seagull level; the demo flag decides below
            // whether the tutorial objects stay.
            g.isDemo_level = n == 1;
            g.isSegull_level = n == 5;
            g.Player_Collection = Objects("Player_Collection", 4);
            g.fuel = Objects("fuel", 12);
            g.stars_on_Complete = Objects("stars_on_Complete", 3);
            g.scoreObj = With<Text>("scoreObj");
            g.throtle_Slider = With<Slider>("throtle_Slider");
            g.gamePlay = With<Animation>("gamePlay");
            g.handle_anim = With<Image>("handle_anim");
            g.main_Camera = With<SmoothFollow>("main_Camera").AddComponent<Camera>();
            g.Camera_Start_anim = With<SmoothLookAt>("Camera_Start_anim");
            g.Camera_Start_anim.AddComponent<SmoothFollow>();
        }, "player", "hel");
        foreach (var plane in gm.Player_Collection)
        {
            plane.tag = "Player";
            plane.transform.position = new Vector3(20f, 0f, 0f);
            plane.AddComponent<HeliController>().enabled = false;
        }
        // The checkpoint sits 60 units ahead of the planes along z: (20,0,60) minus (20,0,0).
        gm.squareCheckPoint.transform.position = new Vector3(20f, 0f, 60f);
        Hide(gm.segull, gm.alert_fuel, gm.fuel_end_text, gm.Wrong_Landing, gm.fuel_Counter_bg);
        Hide(gm.stars_on_Complete);
        if (!gm.isDemo_level) Hide(gm.gamePlay, gm.joyStick, gm.hand, gm.handle_anim);

        var countDown = gm.fuel_Counter_bg.AddComponent<Fuel_count_down>();
        // This is set before Wire, so it points at the existing background rather than a new
        // object.
        countDown.fuel_counter_bg = gm.fuel_Counter_bg;
        Wire(countDown);
        // Parented under the hidden background, the countdown text is inactive in the hierarchy
        // until the background is shown.
        countDown.count_down_text.transform.parent = gm.fuel_Counter_bg.transform;

        new GameObject("SliderMgr").AddComponent<sliderMgr>();
        var follow = Add<Follow_Checkpoints>("Follow_Checkpoints", f => f.checkpoints = Objects("checkpoints", 4));
        Hide(follow.checkpoints[2], follow.checkpoints[3]);
        // An empty array keeps the field non-null; Wire fills only GameObject and component
        // fields, never arrays.
        Add<LookAtTarget>("LookAtTarget", l => l.target = new Transform[0]);

        if (gm.isSegull_level)
        {
            gm.segull.tag = "segull";
            gm.segull.AddComponent<Collider>();
            var ring = Add<triggerEnterRing>("ring", r =>
            {
                r.segull_obj = new GameObject("segull_obj");
                r.main_camera = gm.main_Camera;
                r.game_play = gm.gamePlay;
                r.joystick = gm.joyStick;
            });
            ring.segull_obj.transform.parent = gm.segull.transform;
            // plane_number indexes the four planes, so it must be 0 to 3 or this throws.
            ring.transform.parent = gm.Player_Collection[Store_Manager.plane_number].transform;
            Hide(ring.activate_SmokeTrail);
        }
    }

    static T Add<T>(string name, Action<T> preset = null, params string[] skip) where T : MonoBehaviour, new()
    {
        var script = new GameObject(name).AddComponent<T>();
        // The preset runs before Wire, so every field it sets is kept and not replaced by a new
        // object.
        preset?.Invoke(script);
        Wire(script, skip);
        return script;
    }

    /// <summary>Fills each empty GameObject or component field with a new object named after the field.</summary>
    static void Wire(MonoBehaviour script, params string[] skip)
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Fields already set and skipped names are kept; fields of any other type, arrays
            // included, are left as they are.
            if (f.GetValue(script) != null || skip.Contains(f.Name)) continue;
            if (f.FieldType == typeof(GameObject)) f.SetValue(script, new GameObject(f.Name));
            else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(script, new GameObject(f.Name).AddComponent(f.FieldType));
        }
    }

    static GameObject With<T>(string name) where T : Component, new()
    {
        var go = new GameObject(name);
        go.AddComponent<T>();
        return go;
    }

    /// <summary>
    /// Names carry their index: Objects("fuel", 12) gives fuel0 to fuel11.
    /// </summary>
    static GameObject[] Objects(string name, int count) => Enumerable.Range(0, count).Select(i => new GameObject(name + i)).ToArray();

    static void Hide(params GameObject[] objects)
    {
        // A hidden object's scripts get no Awake from LoadLevel's wake-up and no Start or Update
        // until it is active again.
        foreach (var g in objects) g.SetActive(false);
    }
}
