/*
 * Drives the game's level scenes frame by frame through the Play base class, which resets prefs
 * and statics for each test, and checks what a player would see and hear. The tests cover the
 * entry cash gate, pausing, the fuel clock and its alert, completing and failing a level and
 * leaving or restarting it. They also cover the seagull and demo levels and several helper
 * scripts. Each test opens the level through the menu scene so the store's first-run seeding has
 * already happened.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Returns the angle between two rotations in degrees, as twice the arccosine of their absolute
    /// dot product. The absolute value makes q and -q count as the same rotation, and Min keeps
    /// rounding just above 1 from turning Acos into NaN.
    /// </summary>
    static float Angle(Quaternion a, Quaternion b) =>
        2f * MathF.Acos(Math.Min(1f, Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w))) * 180f / MathF.PI;

    static void Throttle(float value) => Game.throtle_Slider.GetComponent<Slider>().value = value;

    /// <summary>Level 2 with the throttle up until fuel reaches 1 and the low-fuel alert opens.</summary>
    static void FlyToTheFuelAlert()
    {
        // Throttle 0.1 is enough to start the fuel clock, and the 50 s wait lands after the alert
        // has opened. The fuel tests below assert fuel_index 2 with the alert shown at that point.
        OpenLevel(2);
        Throttle(0.1f);
        Wait(50f);
    }

    [Fact]
    public void StartLevel_EnablesTheChosenPlaneAndOpensOnFirstEntryWithEnoughCash()
    {
        // The plane is picked in the menu scene before the level loads, so the level reads
        // plane_number 2 on start.
        Load("Menu");
        Store_Manager.plane_number = 2;
        Load("level2");

        Assert.True(Game.Player_Collection[2].GetComponent<HeliController>().enabled);
        Assert.False(Game.Player_Collection[0].GetComponent<HeliController>().enabled);
        Assert.Equal("2", TextOf("current_level_text"));
        Assert.Equal("CASH: 30000", TextOf("life_Health"));
        Assert.Equal(1, PlayerPrefs.GetInt("level_played"));
        // The gameplay panel stays hidden on the first frame and shows half a second later, with
        // the follow-route sound after another half second.
        Assert.False(Shown("gamePlay"));
        Wait(0.5f);
        Assert.True(Shown("gamePlay") && Shown("joyStick") && Playing("increaseSpeedSound"));
        Wait(0.5f);
        Assert.True(Playing("followRouteSound"));
    }

    [Fact]
    public void LevelGate_ShortOfCashStaysClosed_SecondVisitOpensFree()
    {
        Load("Menu");
        // 9999 is below what this level asks on a first entry, so the gate stays shut and
        // level_played stays 0.
        PlayerPrefs.SetInt("health_Index", 9999);
        Load("level2");
        Wait(1f);
        Assert.False(Shown("gamePlay"));
        Assert.Equal(0, PlayerPrefs.GetInt("level_played"));

        // With level_played already 1 the level counts as visited, so it opens without taking any
        // cash and the label keeps 9999.
        PlayerPrefs.SetInt("level_played", 1);
        Load("level2");
        Wait(1f);
        Assert.True(Shown("gamePlay"));
        Assert.Equal("CASH: 9999", TextOf("life_Health"));
    }

    [Fact]
    public void PauseAndResume_ByButtonsAndByEscape()
    {
        OpenLevel(2);
        Wait(1f);
        Game.onPauseClick();
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Shown("pauseDialogue"));
        Assert.False(Shown("gamePlay") || Shown("joyStick"));
        Game.onResumeClick();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(Shown("gamePlay") && Shown("joyStick") && Playing("flySound"));
        Assert.False(Shown("pauseDialogue"));

        // Escape toggles the same pause and resume as the buttons: the first press pauses, the
        // second resumes.
        Press();
        Assert.True(Shown("pauseDialogue") && Time.timeScale == 0f && !Playing("flySound"));
        Press();
        Assert.True(Shown("gamePlay") && Time.timeScale == 1f && !Shown("pauseDialogue"));
    }

    [Fact]
    public void Escape_DoesNothingOnceTheLevelIsOver()
    {
        OpenLevel(2);
        Game_Manager.isFailed = true;
        // One frame lets the manager see the failure before the key press, so Escape is ignored
        // and time keeps running.
        Host.Frame(0.02f);
        Press();

        Assert.False(Shown("pauseDialogue"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Fuel_StepsEvery5SecondsOnceThrottled_AlertOpensAt1()
    {
        OpenLevel(2);
        Throttle(0.1f);
        Wait(5f);
        // Fuel starts at 11 and drops one step every 5 s once the throttle has moved. At 10 the
        // needle sits at -50 degrees about z.
        Assert.Equal(10, Game.fuel_index);
        Assert.True(Angle(Quaternion.Euler(0f, 0f, -50f), Game.Fuel_needle.transform.localRotation) < 0.1f);

        Wait(45f);
        Assert.Equal(2, Game.fuel_index);
        Assert.True(Shown("alert_fuel"));
        Assert.False(Game.fuel_audio.mute);
        // While the alert is open the fuel does not drop further.
        Wait(10f);
        Assert.Equal(2, Game.fuel_index);
    }

    [Fact]
    public void Fuel_NothingDrainsBeforeTheThrottleMovesOrWhilePaused()
    {
        OpenLevel(2);
        // Without any throttle input, 11 s pass and fuel stays at 11.
        Wait(11f);
        Assert.Equal(11, Game.fuel_index);

        Throttle(0.1f);
        // Pausing also stops the fuel clock. After resuming, one 5 s step takes it from 11 to 10.
        Game.onPauseClick();
        Wait(11f);
        Assert.Equal(11, Game.fuel_index);
        Game.onResumeClick();
        Wait(5f);
        Assert.Equal(10, Game.fuel_index);
    }

    [Fact]
    public void Fuel_AlertOpensOnceALevel_BelowZeroTheFuelEndIsSentToThePlane()
    {
        FlyToTheFuelAlert();
        // The Recorder on the player catches the fuel_end_force message the manager sends to the
        // plane.
        var plane = Game.player.AddComponent<Recorder>();
        Game.close_fuel_bonus();
        // After the alert is closed, 15 s is three steps from 2 down to -1. The alert does not
        // reopen and the fuel sound ends muted.
        Wait(15f);

        Assert.Equal(-1, Game.fuel_index);
        Assert.False(Shown("alert_fuel"));
        Assert.Contains("fuel_end_force", plane.calls);
        Assert.True(Game.fuel_audio.mute);
    }

    [Fact]
    public void RefuelByVideo_SetsFuelTo11AndClosesTheAlert()
    {
        FlyToTheFuelAlert();
        // The rewarded refuel resets fuel to 11, and draining resumes at one step per 5 s.
        Game.Bonus_fuel();

        Assert.Equal(11, Game.fuel_index);
        Assert.False(Shown("alert_fuel"));
        Wait(5f);
        Assert.Equal(10, Game.fuel_index);
    }

    [Fact]
    public void DeclineRefuel_ShowsTheCountdownWhichHidesItself_ThenFuelDrains()
    {
        FlyToTheFuelAlert();
        Game.close_fuel_bonus();
        // Declining shows a countdown from 3 that hides itself after three seconds. Three seconds
        // later fuel has dropped once more, from 2 to 1.
        Host.Frame(0.02f);

        Assert.False(Shown("alert_fuel"));
        Assert.True(Shown("fuel_Counter_bg"));
        Assert.Equal("3", TextOf("count_down_text"));
        Wait(1f);
        Assert.Equal("2", TextOf("count_down_text"));
        Wait(1f);
        Assert.Equal("1", TextOf("count_down_text"));
        Wait(1f);
        Assert.False(Shown("fuel_Counter_bg"));
        Wait(3f);
        Assert.Equal(1, Game.fuel_index);
    }

    [Fact]
    public void EscapeWhileTheFuelAlertIsOpenStartsTheCountdownInsteadOfPausing()
    {
        FlyToTheFuelAlert();
        // With the alert open, Escape acts like declining the refuel, so time is not stopped.
        Press();

        Assert.True(Shown("fuel_Counter_bg"));
        Assert.False(Shown("alert_fuel") || Shown("pauseDialogue"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CompleteLevel_ScoresCashAndStarsByCollectedCount()
    {
        OpenLevel(2);
        // Three collected items give 13000 cash and two stars. They also add 10000 to the saved
        // health, from 30000 to 40000, and raise p_Cash from 10000 to 23000.
        Game_Manager.sprite_obj_count = 3;
        Game_Manager.isComplete = true;
        Host.Frame(0.02f);

        Assert.True(Shown("completeDialogue") && Playing("completeSound"));
        Assert.False(Shown("gamePlay") || Shown("stars_on_Complete2"));
        Assert.True(Shown("stars_on_Complete0") && Shown("stars_on_Complete1"));
        Assert.Equal("13000", TextOf("cashEarned"));
        Assert.Equal("10000", TextOf("lifeCash"));
        Assert.Equal(40000, PlayerPrefs.GetInt("health_Index"));
        Assert.Equal(23000, PlayerPrefs.GetInt("p_Cash"));
        Assert.Equal(2, PlayerPrefs.GetInt("level_Unlocked"));
        Wait(1f);
        Assert.True(Playing("starSound") && Playing("welldoneSound"));
    }

    [Theory]
    [InlineData(5, "15000", 3, 50000)]
    [InlineData(8, "0", 0, 30000)]
    public void CompleteLevel_FourToSevenGiveThreeStars_OverSevenGivesNothing(int count, string score, int stars, int life)
    {
        OpenLevel(2);
        Game_Manager.sprite_obj_count = count;
        Game_Manager.isComplete = true;
        Host.Frame(0.02f);

        Assert.Equal(score, TextOf("cashEarned"));
        Assert.Equal(stars, Array.FindAll(Game.stars_on_Complete, s => s.activeSelf).Length);
        Assert.Equal(life, PlayerPrefs.GetInt("health_Index"));
    }

    [Theory]
    [InlineData(5, "completeDialogue")]
    [InlineData(4, "failedDialogue")]
    public void Level7_CompletesOnlyWithFiveCheckpoints(int checkpoints, string dialogue)
    {
        OpenLevel(7);
        // Level 7 completes only with five checkpoints passed; with four, the completion flag
        // leads to the failed dialogue.
        destroy_this.CheckPoint_counter = checkpoints;
        Game_Manager.isComplete = true;
        Host.Frame(0.02f);

        Assert.True(Shown(dialogue));
    }

    [Fact]
    public void FailLevel_AfterACrashShowsWrongLanding()
    {
        OpenLevel(2);
        // With six checkpoints the crash flag alone decides the reason shown: Wrong_Landing rather
        // than the fuel message.
        destroy_this.CheckPoint_counter = 6;
        collisionDetect.environment_collision = true;
        Game_Manager.isFailed = true;
        Host.Frame(0.02f);

        Assert.True(Shown("failedDialogue") && Shown("Wrong_Landing") && Playing("failedSound"));
        Assert.False(Shown("fuel_end_text") || Shown("gamePlay"));
    }

    [Theory]
    [InlineData(true, 6, 0, "Wrong_Landing")]
    [InlineData(false, 5, -1, "Wrong_Landing")]
    [InlineData(false, 6, -1, "fuel_end_text")]
    [InlineData(true, 6, -1, "fuel_end_text")]
    public void FailLevel_ReasonOrder(bool water, int checkpoints, int fuel, string shown)
    {
        OpenLevel(2);
        collisionDetect.isWaterDetected = water;
        destroy_this.CheckPoint_counter = checkpoints;
        Game.fuel_index = fuel;
        Game_Manager.isFailed = true;
        Host.Frame(0.02f);

        Assert.True(Shown(shown));
        Assert.False(Shown(shown == "Wrong_Landing" ? "fuel_end_text" : "Wrong_Landing"));
    }

    [Fact]
    public void LeaveOrRestart_LoadMenuWithTheirFlagsOrTheSameLevelAfresh()
    {
        OpenLevel(3);
        // Continue returns to the menu with only isLevel_Continue set; the menu button sets
        // isLevelShow as well.
        Game.Continue();
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.True(Game_Manager.isLevel_Continue);

        Load("level3");
        Game.onMenuClick();
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.True(Game_Manager.isLevel_Continue && Game_Manager.isLevelShow);

        Load("level3");
        Game_Manager.isLevelShow = false;
        Game.onNextClick();
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.True(Game_Manager.isLevelShow);

        Load("level3");
        var before = Game;
        Game.onPauseClick();
        // Restarting while paused reloads the same scene with a new manager, and pause is cleared
        // on it.
        Game.onRestartClick();
        Host.Frame(0.02f);
        Assert.Equal("level3", Application.loadedLevelName);
        Assert.NotSame(before, Game);
        Assert.False(Game_Manager.isPause || Shown("pauseDialogue"));
    }

    [Fact]
    public void EntryCash_AddsThisLevelsPriceAndReloadsTheLevel()
    {
        Load("Menu");
        // level_played 2 with 5000 cash keeps level 4 shut. The granted bonus adds 20000 to reach
        // 25000 and reloads the level, so the manager instance changes.
        PlayerPrefs.SetInt("level_played", 2);
        PlayerPrefs.SetInt("health_Index", 5000);
        Load("level4");
        var closed = Game;
        Game.bonus_health_granted();
        Host.Frame(0.02f);

        Assert.NotSame(closed, Game);
        Assert.Equal(25000, PlayerPrefs.GetInt("health_Index"));
        Assert.Equal("CASH: 25000", TextOf("life_Health"));
    }

    [Fact]
    public void EntryCash_PurchasedReloadsWithTheSavedCash()
    {
        Load("Menu");
        PlayerPrefs.SetInt("level_played", 2);
        PlayerPrefs.SetInt("health_Index", 5000);
        Load("level4");
        foreach (Action granted in new Action[] { Game.inap_player_Health_granted, Game.inap_player_Health_granted2 })
        {
            // Each pass re-seeds the prefs so both purchase handlers start from the same saved
            // state and reload showing the saved 20000.
            PlayerPrefs.SetInt("level_played", 2);
            PlayerPrefs.SetInt("health_Index", 20000);
            granted();
            Host.Frame(0.02f);
            Assert.Equal("CASH: 20000", TextOf("life_Health"));
        }
    }

    [Fact]
    public void SeagullLevel_CameraThenSlowMotion_StrikeTurnsSmokeOnAndGivesControlBack()
    {
        OpenLevel(5);
        // About 2 s in, the seagull is on screen and the main camera and its follow script are
        // off. Time slows to half speed by 4.6 s.
        Wait(2f);
        Assert.True(Shown("segull"));
        Assert.False(Game.main_Camera.enabled || Game.main_Camera.GetComponent<SmoothFollow>().enabled);
        Wait(2.6f);
        Assert.Equal(0.5f, Time.timeScale);

        // A trigger from the seagull's collider on the ring counts as the strike. It turns the
        // smoke trail on, flags the plane as hit and swaps the seagull for segull_obj.
        GameObject.Find("ring").SendMessage("OnTriggerEnter", GameObject.Find("segull").GetComponent<Collider>());
        Assert.True(Shown("activate_SmokeTrail") && HeliController.isPlane_hitted);
        Assert.False(Shown("segull"));
        Assert.True(Shown("segull_obj"));
        // 1.1 s after the strike, normal speed and the controls return. 0.4 s later the seagull
        // and ring are gone and the follow camera is back on.
        Wait(1.1f);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("gamePlay") && Shown("joyStick"));
        Wait(0.4f);
        Assert.False(Shown("segull_obj") || Shown("ring"));
        Assert.True(Game.main_Camera.enabled && Game.main_Camera.GetComponent<SmoothFollow>().enabled);
    }

    [Fact]
    public void DemoLevel_ThrottleHintPlaysUntilTheSliderPassesHalf()
    {
        // Level 1 plays a throttle hint from about 1.6 s. Moving the slider past half saves Demo
        // as 1 and hides the hand.
        OpenLevel(1);
        var anim = Game.gamePlay.GetComponent<Animation>();
        Wait(1.6f);
        Assert.True(anim.IsPlaying("throttle_slide"));
        Assert.True(Shown("hand"));

        Throttle(0.6f);
        Wait(0.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("Demo"));
        Assert.False(Shown("hand") || Shown("handle_anim"));
    }

    [Fact]
    public void PassThroughSound_PlaysTheFirstTimeThePlaneComesWithin70()
    {
        Load("Menu");
        // Loading without the extra frame lets the square checkpoint be moved before the scene's
        // first update runs.
        Application.LoadLevel("level2");
        var square = GameObject.Find("squareCheckPoint").transform;
        square.position = new Vector3(20f, 0f, 100f);
        Wait(0.5f);
        Assert.False(Playing("passThroughSound"));

        // Moving the square from z 100 to z 69 brings it within range, and the sound starts. After
        // a manual pause it does not start again.
        square.position = new Vector3(20f, 0f, 69f);
        Wait(0.2f);
        var sound = GameObject.Find("passThroughSound").GetComponent<AudioSource>();
        Assert.True(sound.isPlaying);
        sound.Pause();
        Wait(0.4f);
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void Checkpoints_ActivateTheNextOfTwoAndThree()
    {
        OpenLevel(2);
        // Index 2 activates checkpoints3 and hides checkpoints2; index 0 activates checkpoints2.
        Follow_Checkpoints.Chk_instance.activate_checkpoint(2);
        Assert.True(Shown("checkpoints3"));
        Assert.False(Shown("checkpoints2"));
        Follow_Checkpoints.Chk_instance.activate_checkpoint(0);
        Assert.True(Shown("checkpoints2"));
    }

    [Fact]
    public void LookAtTarget_TurnsTowardThePlayer_SkipsDestroyedTargets()
    {
        OpenLevel(2);
        var look = GameObject.Find("LookAtTarget").GetComponent<LookAtTarget>();
        look.transform.position = new Vector3(20f, 0f, 40f);
        Wait(5f);
        Assert.True(Angle(Quaternion.LookRotation(new Vector3(0f, 0f, -1f)), look.transform.rotation) < 1f);

        var gone = new GameObject("gone");
        var target = new GameObject("target");
        target.transform.position = new Vector3(0f, 0f, 40f);
        // The destroyed first entry is skipped. The script turns from (20,0,40) toward the target
        // at (0,0,40), a difference of (-20,0,0), so it faces -x.
        look.target = new[] { gone.transform, target.transform };
        UnityEngine.Object.Destroy(gone);
        Wait(5f);
        Assert.True(Angle(Quaternion.LookRotation(new Vector3(-1f, 0f, 0f)), look.transform.rotation) < 1f);
    }

    [Fact]
    public void FbShare_OpensTheShareAddress()
    {
        OpenLevel(2);
        var output = new StringWriter();
        var console = Console.Out;
        // Console output is captured, and restored in finally even if fbShare throws, so later
        // tests still write to the real console.
        Console.SetOut(output);
        try { Game.fbShare(); }
        finally { Console.SetOut(console); }

        Assert.Contains("open URL: ", output.ToString());
    }
}
