/*
 * Plays the game's first seven areas through the host's typed commands and checks what follows,
 * one scene behaviour per fact. Each fact starts from the fresh state the base class sets up,
 * loads a scene directly or through LoadGamePlay and StartRun, moves simulated time on with "wait"
 * and "frames" commands, and then reads positions, active flags, PlayerPrefs, the scripts' static
 * flags and the collected Log. Until steps one frame at a time, so a fact can wait for an event
 * and also measure how long it took. Log counts cover everything printed since the fact began, so
 * every count is a running total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld;
using Xunit;

/// <summary>Jobs 1 to 7 of JOBS.md: splash, main menu, pop-ups, character choice, the run, bumps and crashes, world streaming.</summary>
public class Jobs01To07Tests : GameTest
{
    /// <summary>
    /// Re-read on each use, so after a scene reload it returns whatever PlayerMover.get holds at
    /// that moment.
    /// </summary>
    static PlayerMover Car { get { return PlayerMover.get; } }
    static Vector3 At(string spec) { return Find(spec).transform.position; }
    static float LocalY(string spec) { return Find(spec).transform.localPosition.y; }
    /// <summary>
    /// activeInHierarchy is false when any parent is off, unlike the activeSelf reads used
    /// elsewhere, which see only the object's own flag.
    /// </summary>
    static bool On(string spec) { return Find(spec).activeInHierarchy; }
    /// <summary>
    /// Splitting on the text gives one more piece than there are matches. For example, "a StartGame
    /// b StartGame" splits into 3 pieces, giving 2. The count covers the whole Log since the fact
    /// began.
    /// </summary>
    int Count(string text) { return Log.ToString().Split(text).Length - 1; }

    /// <summary>Runs frames until the condition holds (at most max seconds); returns the seconds run.</summary>
    float Until(Func<bool> condition, float max = 5f)
    {
        // The loop allows 60 frames per second of max, so the default 5 gives at most 300 frames.
        int frames = 0;
        // The condition is checked before each frame, so one that already holds returns 0 without
        // running any frame.
        while (!condition() && frames < max * 60f)
        {
            Run("frames 1");
            frames++;
        }
        // Checking again after the loop turns a timeout into a failed assertion that names the
        // limit.
        Assert.True(condition(), "not reached within " + max + " s");
        // Frames divided by 60; for example, 84 frames return 1.4.
        return frames / 60f;
    }

    static float Alpha(string spec) { return Get<SpriteRenderer>(spec).color.a; }

    // ---- 1. Splash ----

    [Fact]
    public void Job01_Splash()
    {
        Engine.LoadScene("Splash");
        Run("wait 2");
        Transform cam = Camera.main.transform;
        // Two seconds in, the flag has already been written, before the camera pan ends.
        Assert.Equal("yes", PlayerPrefs.GetString("IsOkToShowInitialAd"));
        Assert.Equal(10.9f, cam.position.x, 2);
        Run("wait 4.5");
        Assert.Equal(-2f, cam.position.y, 2);
        Assert.Equal(0f, Alpha("White"));
        Run("wait 3.3");
        Assert.Equal(1f, Alpha("White"), 2);
        Assert.Equal(0f, Alpha("TV5"));
        Assert.False(On("Loading"));
        Text loading = Get<Text>("Loading");
        // On("Loading") was false just before, so this waits at most 2 s for the text's own flag
        // to turn on.
        Until(() => loading.gameObject.activeSelf, 2f);
        Assert.Equal(1f, Alpha("TV5"), 2);
        List<string> seen = new List<string>();
        // Each new text is recorded once as it changes, frame by frame, until the scene switches.
        // The 200-entry cap ends the loop if the switch never comes.
        while (Engine.ActiveScene == "Splash" && seen.Count < 200)
        {
            if (seen.LastOrDefault() != loading.text)
                seen.Add(loading.text);
            Run("frames 1");
        }
        // The exact sequence is asserted, so a skipped, repeated or extra step of dots fails.
        Assert.Equal(new[] { "LOADING.", "LOADING..", "LOADING...", "LOADING....", "LOADING.....", "LOADING......" }, seen);
        Assert.Equal("GamePlay", Engine.ActiveScene);
        Assert.NotNull(GameCore.Instance);
    }

    [Fact]
    public void Splash_MoveTRexPansWritesTheAdFlagAndChangesScene()
    {
        Engine.LoadScene("Splash");
        Get<SplashScreenManager>("SplashScreenManager").enabled = false;   // MoveTRex alone
        Run("wait 4.5");
        Transform cam = Camera.main.transform;
        Assert.Equal("yes", PlayerPrefs.GetString("IsOkToShowInitialAd"));
        Assert.Equal(10.9f, cam.position.x, 2);
        Assert.Equal(0f, cam.position.y, 2);
        Run("wait 1.2");
        Assert.Equal(-2f, cam.position.y, 2);
        // The message is sent straight to TRex. The switch is then measured at 1.3 to 1.4 s, which
        // is 78 to 84 frames.
        Run("send TRex ChangeScene");
        float took = Until(() => Engine.ActiveScene == "GamePlay");
        Assert.InRange(took, 1.3f, 1.4f);
    }

    // ---- 2. Main menu ----

    [Fact]
    public void Job02_MainMenu()
    {
        Engine.LoadScene("GamePlay");
        Run("frames 1");
        // After a single frame the title is still far above its resting 300, part way through its
        // slide.
        Assert.InRange(LocalY("Title"), 800f, 900f);               // pushed out, sliding in
        Assert.Equal(-900f, LocalY("LeaderboardButton"), 1);      // waits 0.75 s
        Assert.Contains("MasterAudio: play GamePlayBGM", Log.ToString());
        Assert.Contains("MasterAudio: play MainMenuBGM", Log.ToString());
        // Play pressed half a second after the load is ignored: the run flag stays false.
        Run("wait 0.5", "click PlayButton");
        Assert.False(GameCore.IsGameStart);
        Run("wait 0.9");
        Assert.Equal(300f, LocalY("Title"), 1);
        Assert.Equal(-300f, LocalY("LeaderboardButton"), 1);
        Assert.Equal(-400f, Find("TwitterButton").transform.localPosition.x, 1);

        Run("click TV5Button", "click News5Button", "click FBButton", "click TwitterButton");
        // The trailing "\n" makes each URL match a whole logged line, not just the start of a
        // longer one.
        foreach (string url in new[] { "http://www.channel.example", "http://www.news.example", "https://www.facebook.com/ExampleNews", "https://www.twitter.com/ExampleNews" })
            Assert.Contains("OpenURL: " + url + "\n", Log.ToString());

        // Play does nothing while the settings pop-up is open. It works only after Back and the
        // 0.8 s slide-out.
        Run("click SettingsButton", "click PlayButton");
        Assert.False(GameCore.IsGameStart);
        Run("click SettingsBack", "wait 0.8", "click PlayButton");
        Assert.True(GameCore.IsGameStart);
        foreach (string button in new[] { "PlayButton", "CharacterSelectButton", "TV5Button", "FBButton", "TwitterButton" })
            Assert.False(On(button), button);
        // Starting a run sets the ad manager's interstitial flag.
        Assert.True(AdManager.Instance.isOkToShowInterstitial);
        Run("wait 0.35");
        Assert.Equal(900f, LocalY("Title"), 1);                    // the menu slides out
    }

    [Fact]
    public void Menu_ReloadWaitsForPlayAndRestartPressesPlay()
    {
        StartRun();
        Assert.InRange(Car.transform.position.z, 10f, 100f);
        // The results panel's handler is called directly, with no click, while the car is 10 to
        // 100 along the road.
        Get<ResultsPanel>("ResultsPanel").MainMenuButton();
        Run("wait 2");
        Assert.False(GameCore.IsGameStart);          // the start flag is cleared on a reload
        Assert.True(On("Title") && On("PlayButton"));
        Assert.Equal(0f, Car.transform.position.z, 2);

        Get<ResultsPanel>("ResultsPanel").RestartButton();
        Run("wait 0.2");
        Assert.False(On("Title") || On("PlayButton") || On("SettingsButton"));
        Assert.True(On("CharacterSelectButton"));
        // The leading space stops names that merely contain the word, such as
        // PlayerStartGameController, from being counted. The count goes from 1 at 0.2 s to 2 at
        // 0.3 s after Restart.
        Assert.Equal(1, Count(" StartGame"));
        Run("wait 0.1");
        Assert.False(On("CharacterSelectButton"));
        Assert.Equal(2, Count(" StartGame"));
        Assert.True(GameCore.IsGameStart);
        // Exactly one top-level object named with Racer may exist, so starting the run twice, with
        // two racers spawned, would fail here.
        Assert.Single(Engine.AllObjects, go => go.name.Contains("Racer") && go.transform.parent == null);   // started once
    }

    // ---- 3. Pop-ups ----

    [Fact]
    public void Job03_PopUps()
    {
        LoadGamePlay();
        GameObject settings = Find("SettingsHolder");
        Run("click SettingsButton");
        Assert.True(settings.activeSelf && On("SettingsBG") && GameCore.Instance.hasOpenPopUp);
        // On opening, the pop-up sits at -1500 and reaches 0 after 0.75 s.
        Assert.Equal(-1500f, settings.transform.localPosition.y, 1);
        Run("wait 0.75");
        Assert.Equal(0f, settings.transform.localPosition.y, 1);
        // While one pop-up is open, the other menu buttons open nothing.
        Run("click UpgradeButton", "click LeaderboardButton", "click CharacterSelectButton", "click CreditsButton");
        Assert.False(On("UpgradesHolder") || On("LeaderboardHolder") || On("CharacterHolder") || On("CreditsHolder"));

        Run("click SettingsBack");
        Assert.False(On("SettingsBG"));
        // 0.4 s after Back, settings is still sliding out and hasOpenPopUp is still true, so this
        // click is ignored. At 0.8 s both have cleared.
        Run("wait 0.4", "click CharacterSelectButton");
        Assert.False(On("CharacterHolder"));
        Assert.True(settings.activeSelf && GameCore.Instance.hasOpenPopUp);
        Run("wait 0.4");
        Assert.False(settings.activeSelf || GameCore.Instance.hasOpenPopUp);
        Run("click CharacterSelectButton", "click SettingsButton");
        Assert.True(On("CharacterHolder"));
        Assert.False(settings.activeSelf);
        // Opened, the character pop-up starts off screen at 1400. Settings clicked after it stays
        // shut.
        Assert.Equal(1400f, LocalY("CharacterHolder"), 1);

        // A clicked button shrinks to 0.8 and comes back.
        Run("wait 0.75", "click CharacterBack", "wait 0.2");
        Transform back = Find("CharacterBack").transform;
        Assert.Equal(0.8f, back.localScale.x, 2);
        Run("wait 0.25");
        Assert.Equal(1f, back.localScale.x, 2);
    }

    [Fact]
    public void PopUps_CreditsRollAndLoopAndReopenOnlyAfterTheSlideOut()
    {
        LoadGamePlay();
        Transform scroller = Find("CreditsScroller").transform;
        Run("click CreditsButton", "wait 11");
        // After 11 s the roll has risen from -1000 to 1000. The 0 precision rounds to whole units.
        Assert.Equal(1000f, scroller.localPosition.y, 0);
        Assert.Equal(-300f, LocalY("LeaderboardButton"), 1);       // the roll stops only its own tweens
        Run("wait 11.05");
        // Another 11.05 s brings it back near the bottom. The 9 s that follow move it about 1000
        // more, to near 0.
        Assert.InRange(scroller.localPosition.y, -1000f, -950f);   // back to the bottom, now at the slower pace
        Run("wait 9");
        Assert.InRange(scroller.localPosition.y, -10f, 10f);

        // Clicking again 0.3 s after Back, during the slide-out, does not reopen the pop-up. After
        // the slide-out ends, a click reopens it with the roll reset to -1000.
        Run("click CreditsBack", "wait 0.3", "click CreditsButton");
        Assert.True(GameCore.Instance.hasOpenPopUp);
        Run("wait 0.5");
        Assert.False(On("CreditsHolder") || GameCore.Instance.hasOpenPopUp);
        Run("click CreditsButton");
        Assert.True(On("CreditsHolder"));
        Assert.Equal(-1000f, scroller.localPosition.y, 1);
    }

    [Fact]
    public void PopUps_LoadingRotatorSpinsWhileShown()
    {
        LoadGamePlay();
        Run("click LeaderboardButton", "wait 1.6");                         // the records are shown
        GameObject loading = Find("Loading");
        // The spinner is switched on by hand, so this fact checks only its turning.
        loading.SetActive(true);                                            // as while the board downloads
        float[] z = new float[5];
        for (int i = 0; i < z.Length; i++)
        {
            Run("wait 0.5");
            z[i] = loading.transform.eulerAngles.z;
        }
        // The angle falls 90 each half second, which is 180 a second, and wraps from 0 back to
        // 270.
        float[] expected = { 270f, 180f, 90f, 0f, 270f };                    // a half-turn a second, round and round
        for (int i = 0; i < z.Length; i++)
            Assert.True(Math.Abs((z[i] - expected[i] + 540f) % 360f - 180f) < 10f, "at " + (i + 1) * 0.5f + " s: " + z[i]);
    }

    // ---- 4. Character choice ----

    [Fact]
    public void Job04_CharacterChoice()
    {
        LoadGamePlay();
        PlayerStartGameController start = Get<PlayerStartGameController>("PlayerStartGameController");
        // With fresh prefs holding no choice, the default selected character is Bayaw.
        Assert.Equal("Bayaw", start.selectedCharacter.name);
        // Poe, then Roxas, then Poe again, so the last click is the one kept.
        Run("click CharacterSelectButton", "wait 0.75", "click PoeButton", "click RoxasButton", "click PoeButton", "click CharacterBack", "wait 0.75");
        Transform poe = start.selectedCharacter;
        Assert.Equal("Poe", poe.name);
        Assert.Equal("Poe", DataHolder.CharacterSelected);
        // A new Player reads the choice back, so it must already be stored.
        Assert.Equal("Poe", new Player().CharacterSelected);
        Assert.Equal(new[] { "Poe" }, start.characters.Where(c => c.gameObject.activeSelf).Select(c => c.name));

        Run("click PlayButton");
        Assert.Equal("PlayerHolder", poe.parent.name);
        Animation clips = poe.GetComponent<Animation>();
        List<string> played = new List<string>();
        float top = float.MinValue;
        // 90 frames, 1.5 s at 60 a second, sample the jump. The clip changes and the highest local
        // y are recorded on the way.
        for (int i = 0; i < 90; i++)
        {
            if (played.LastOrDefault() != clips.lastPlayed)
                played.Add(clips.lastPlayed);
            top = Math.Max(top, poe.localPosition.y);
            // At frame 20, about a third of a second in, the landing particle is not yet on.
            if (i == 20)
                Assert.False(On("JumpParticle"));
            Run("frames 1");
        }
        // Only the jump clips are compared, so idle clips before or after them do not matter.
        Assert.Equal(new[] { "jump up", "jump down" }, played.Where(c => c.StartsWith("jump")));   // on the one shown
        Assert.Equal("idle", clips.lastPlayed);
        Assert.Equal(2f, top, 3);                                    // up to the first jump point
        Assert.Equal(Vector3.zero, poe.localPosition);               // down to the second
        Assert.True(On("JumpParticle") && On("JumpParticle2"));

        // The choice survives Play and the chosen racer spawns beside the road.
        Assert.Equal("Poe", GameCore.PlayerData.CharacterSelected);
        Assert.Equal("Poe", poe.name);
        Assert.True(poe.gameObject.activeSelf);
        GameObject racer = Engine.AllObjects.Single(go => go.name.Contains("Racer") && go.transform.parent == null);
        Assert.StartsWith("PoeRacer", racer.name);
        // The racer appears exactly at the spawner's world position.
        Assert.Equal(At("PlayerSpawner"), racer.transform.position);
    }

    [Fact]
    public void Character_NoneSavedRollsOneAndStoresIt()
    {
        HashSet<string> rolled = new HashSet<string>();
        // The base class resets state once per fact, so each pass only clears the saved choice and
        // reseeds before reloading the scene.
        for (int seed = 1; seed <= 4; seed++)
        {
            PlayerPrefs.SetString("CharacterSelected", "");
            UnityEngine.Random.InitState(seed);
            LoadGamePlay();
            PlayerStartGameController start = Get<PlayerStartGameController>("PlayerStartGameController");
            string chosen = start.selectedCharacter.name;
            Assert.Equal(new[] { chosen }, start.characters.Where(c => c.gameObject.activeSelf).Select(c => c.name));
            Assert.Equal(chosen, PlayerPrefs.GetString("CharacterSelected"));
            Assert.Equal(chosen, DataHolder.CharacterSelected);
            rolled.Add(chosen);
        }
        // Getting more than one character over seeds 1 to 4 shows the pick comes from Random, not
        // from a fixed default.
        Assert.True(rolled.Count > 1);
    }

    // ---- 5. The run ----

    void SteerTo(string command, float x)
    {
        Run(command);
        // The lane centres used are -4.66, -1.39, 1.39 and 4.66. Steering must settle within 0.02
        // of the target in 1.5 s.
        Until(() => Math.Abs(Car.transform.position.x - x) < 0.02f, 1.5f);
    }

    [Fact]
    public void Job05_TheRun()
    {
        LoadGamePlay();
        CameraMover cam = Camera.main.GetComponent<CameraMover>();
        Run("click PlayButton", "wait 1");
        // One second after Play, the camera has not moved from its menu spot and the car is not
        // moving.
        Assert.Equal(new Vector3(0f, 6f, -14f), cam.transform.position);   // waits for the character's jump
        Assert.Equal(0f, Car.MovementSpeed);
        float eased = Until(() => cam.isOkToPosition, 3f);
        // For example, a return of 1.9 means the camera took 114 frames to settle at its chase
        // offset.
        Assert.InRange(eased, 1.8f, 2.0f);                                // 0.4 s more of the jump, then 1.5 s
        Assert.Equal(Car.transform.position + new Vector3(0f, 6f, -12f), cam.transform.position);
        Run("wait 0.5");
        Assert.InRange(Car.MovementSpeed, 29.5f, 31f);

        // From the second lane (-1.39), the steps go to the third, the fourth, the third, the
        // second and the first. Keys and swipes both count, in both directions.
        SteerTo("key D", 1.39f);
        SteerTo("swipe 100 500 300 500", 4.66f);
        SteerTo("swipe 300 500 100 500", 1.39f);
        SteerTo("key LeftArrow", -1.39f);
        SteerTo("key A", -4.66f);
        Assert.Equal(PlayerMover.LANE.First, PlayerMover.lane);

        Run("key W");
        Assert.True(Car.onJump);
        Assert.Equal(1, Count("MasterAudio: play Jump"));
        Run("collide Car Road");
        Assert.True(Car.grounded && !Car.onJump);

        float speed = Car.MovementSpeed;
        Run("collide Car Ramp");
        Assert.Equal(speed + 10f, Car.MovementSpeed, 3);
        // A road contact within 0.5 s of the ramp is no landing. After 0.6 s, leaving the ramp and
        // touching the road lands the car, removes the ramp's +10 and plays Land.
        Run("collide Car Road", "wait 0.6", "uncollide Car Ramp", "collide Car Road");   // the first within 0.5 s: no landing
        Assert.Equal(speed, Car.MovementSpeed, 3);
        Assert.Contains("MasterAudio: play Land", Log.ToString());

        Assert.InRange(Car.transform.position.z, 100f, 300f);
        // The shown distance is z divided by 3 and rounded, plus "m". For example, z 150 shows
        // "50m".
        Assert.Equal(Mathf.RoundToInt(Car.transform.position.z / 3f) + "m", Get<Text>("Distance").text);
    }

    [Fact]
    public void Run_LaneBoundsAndJumpGuards()
    {
        LoadGamePlay();
        // D and the swipe, both before Play and in the first second after it, leave the car in the
        // second lane.
        Run("key D", "click PlayButton", "wait 1", "key D", "swipe 100 500 300 500");
        Assert.Equal(PlayerMover.LANE.Second, PlayerMover.lane);          // no steering before the car is under way
        Run("wait 3");
        SteerTo("key A", -4.66f);
        SteerTo("key A", -4.66f);
        SteerTo("swipe 300 500 100 500", -4.66f);
        Assert.Equal(PlayerMover.LANE.First, PlayerMover.lane);
        // At the right edge, extra D presses and a right swipe keep the car in the fourth lane.
        Run("key D", "key D", "key D");
        SteerTo("key D", 4.66f);
        SteerTo("swipe 100 500 300 500", 4.66f);
        Assert.Equal(PlayerMover.LANE.Fourth, PlayerMover.lane);
        // A 30-unit swipe is too short to move the car.
        SteerTo("swipe 300 500 270 500", 4.66f);                           // too short a swipe

        Func<int> jumps = () => Count("MasterAudio: play Jump");
        Run("swipe 100 300 100 500");
        Assert.Equal(1, jumps());
        Run("key W");                                                      // not twice
        // A second jump is refused while airborne, and again right after landing, within 1 s.
        Run("collide Car Road", "key UpArrow");                            // not within 1 s
        Assert.Equal(1, jumps());
        Run("wait 1", "swipe 100 500 100 300");                            // a downward swipe is no jump
        Assert.Equal(1, jumps());
        // On a ramp the jump is refused, even after a road contact. Leaving the ramp lets the next
        // key jump.
        Run("collide Car Ramp", "wait 0.6", "collide Car Road", "key W");  // not on a ramp
        Assert.Equal(1, jumps());
        Run("uncollide Car Ramp", "key W");
        Assert.Equal(2, jumps());
    }

    [Fact]
    public void Run_SpeedIncreaseSteps()
    {
        StartRun();
        Run("wait 1");
        Assert.True(Car.MovementSpeed >= 30f);
        // Each speed is set and then watched until it changes. For example, 35 becomes 35.35, 45
        // becomes 45.3, 55 becomes 55.1 and 75 drops to 70.
        float[] from = { 29f, 35f, 45f, 55f, 75f }, to = { 29f, 35.35f, 45.3f, 55.1f, 70f };
        for (int i = 0; i < from.Length; i++)
        {
            Car.MovementSpeed = from[i];
            // The loop stops at the first change or after 61 frames. So 29 passes only if it stays
            // unchanged for just over a second.
            for (int f = 0; f < 61 && Car.MovementSpeed == from[i]; f++)
                Run("frames 1");
            Assert.Equal(to[i], Car.MovementSpeed, 3);
        }
    }

    [Fact]
    public void Run_IdleShakeClipsWheelsAndBend()
    {
        LoadGamePlay();
        Transform body = Find("CarVibrate").transform, wheels = Find("WheelRotator").transform;
        Animation clips = Find("Bayaw").GetComponent<Animation>();
        HashSet<Vector3> shakes = new HashSet<Vector3>();
        HashSet<string> played = new HashSet<string>();
        // 960 frames is 16 s, long enough for several idle clips to play.
        for (int i = 0; i < 960; i++)                                     // one clip every 3 or 4 s
        {
            Run("frames 1");
            shakes.Add(body.localPosition);
            played.Add(clips.lastPlayed);
        }
        Assert.True(shakes.Count > 100);
        // Every shake offset stays within 0.05, with a small float margin, and never moves along
        // z.
        Assert.True(shakes.All(p => p.magnitude <= 0.05f + 1e-4f && p.z == 0f));
        Assert.True(played.Count > 1 && played.IsSubsetOf(new[] { "idle", "lookLeft", "lookRight", "faceCamera" }), string.Join(",", played));
        Assert.Equal(Quaternion.identity, wheels.localRotation);
        CurvedWorld_GlobalController bend = CurvedWorld_GlobalController.get;
        Assert.True(bend._V_CW_Y_Bend_Size_GLOBAL != 0f || bend._V_CW_X_Bend_Size_GLOBAL != 0f);

        // Once the run is under way, the shake stops and the wheels start turning.
        Run("click PlayButton", "wait 4");
        Vector3 still = body.localPosition;
        Quaternion turned = wheels.localRotation;
        Run("wait 0.5");
        Assert.Equal(still, body.localPosition);
        Assert.NotEqual(turned, wheels.localRotation);
    }

    // ---- 6. Bumps and crashes ----

    [Fact]
    public void Job06_BumpsAndCrashes()
    {
        StartRun();
        PlayerSideCollider side = Get<PlayerSideCollider>("PlayerSideCollider");
        // Each side bump pushes the car back from the lane it was steering to, so two bumps leave
        // it in the second lane with the count at 2.
        Run("key D", "trigger PlayerSideCollider Roadblock", "key D", "trigger PlayerSideCollider Roadblock");
        Assert.Equal(PlayerMover.LANE.Second, PlayerMover.lane);
        Assert.Equal(2, side.NoOfBump);
        Assert.True(side.SmokeBlack.isPlaying && side.SmokeOrange.isPlaying);
        Run("wait 5.1");
        // The count drops by one every 5 s. At 0 the black smoke stops.
        Assert.Equal(1, side.NoOfBump);                                    // one bump heals every 5 s
        Run("wait 5");
        Assert.Equal(0, side.NoOfBump);
        Assert.False(side.SmokeBlack.isPlaying);

        Run("trigger PlayerMidCollider Roadblock");
        // A hit on the middle collider crashes at once, unlike side bumps, and it counts one
        // interstitial.
        Assert.True(PlayerMover.isDead && PlayerMover.Hit);
        Assert.Equal(1, Count("MasterAudio: play Hit"));
        Assert.True(Car.SmokePuff.isPlaying);
        Assert.Equal("hit", Find("Bayaw").GetComponent<Animation>().lastPlayed);
        Assert.Equal(1, PlayerPrefs.GetInt("InterstitialCounter"));
        float z = Car.transform.position.z;
        // The car stays frozen. The continue panel appears between 0.65 and 0.75 s after the
        // crash.
        Run("wait 0.65");
        Assert.False(On("ContinuePanel"));
        Assert.Equal(z, Car.transform.position.z);
        Run("wait 0.1");
        Assert.True(On("ContinuePanel"));
    }

    [Fact]
    public void Bumps_SmokeByBumpCount()
    {
        StartRun();
        PlayerSideCollider side = Get<PlayerSideCollider>("PlayerSideCollider");
        Run("key D", "trigger PlayerSideCollider Roadblock");
        Assert.Equal(PlayerMover.LANE.Second, PlayerMover.lane);           // back from the right
        // Black smoke emission is 20 at one bump and 50 at two. At three, both smokes switch to
        // -10 gravity.
        Assert.Equal(20f, side.SmokeBlack.emissionRate);
        Run("key A", "trigger PlayerSideCollider Roadblock");
        Assert.Equal(PlayerMover.LANE.Second, PlayerMover.lane);           // back from the left
        Assert.Equal(50f, side.SmokeBlack.emissionRate);
        Assert.Equal(0f, side.SmokeBlack.gravityModifier);
        Assert.False(PlayerMover.isDead);
        Run("trigger PlayerSideCollider Roadblock");
        Assert.Equal(3, side.NoOfBump);
        Assert.Equal(-10f, side.SmokeBlack.gravityModifier);               // rising
        Assert.Equal(-10f, side.SmokeOrange.gravityModifier);
        Assert.True(PlayerMover.isDead);                                   // the third bump crashes
    }

    [Fact]
    public void Bumps_SpeedBoostFlicksObstaclesAway()
    {
        StartRun();
        // S starts the speed boost, and one frame lets it take effect.
        Run("key S", "frames 1");
        Assert.True(PlayerMover.OnSpeedUp);
        PlayerSideCollider side = Get<PlayerSideCollider>("PlayerSideCollider");
        Run("trigger PlayerSideCollider Roadblock", "trigger PlayerSideCollider Roadblock", "trigger PlayerSideCollider Roadblock");
        Assert.Equal(0, side.NoOfBump);
        Run("trigger PlayerMidCollider Roadblock");
        Assert.False(PlayerMover.isDead);
        // During the boost, the roadblock is pushed straight up by 100, no crash follows and no
        // interstitial is counted.
        Assert.Equal(new Vector3(0f, 100f, 0f), Get<Rigidbody>("Roadblock").totalForce);
        Assert.Equal(1, Count("MasterAudio: play Hit"));
        Assert.Equal(0, PlayerPrefs.GetInt("InterstitialCounter"));
    }

    [Fact]
    public void Bumps_PropsVehiclesAndObstaclesInPlay()
    {
        LoadGamePlay();
        // Exactly one of the two bus variants is in use.
        Rigidbody bus = new[] { "Bus", "Bus2" }.Select(Find).Single(go => go.activeSelf).GetComponent<Rigidbody>();
        Vector3 parked = bus.position;
        Run("wait 1");
        // The bus waits, kinematic and still, until the run starts, and then drives toward the
        // car.
        Assert.True(bus.isKinematic);                                     // 100 ahead: waits
        Assert.Equal(parked, bus.position);
        Run("click PlayButton", "wait 3");
        Assert.False(bus.isKinematic);
        Assert.True(bus.position.z < parked.z);                           // oncoming
        // After hitting the truck, the bus stops: its position no longer changes.
        Run("collide " + bus.name + " Truck", "wait 0.1");
        Vector3 stopped = bus.position;
        Run("wait 0.3");
        Assert.Equal(stopped, bus.position);

        Rigidbody truck = Get<Rigidbody>("Truck");
        Assert.True(truck.isKinematic);
        // The truck is moved to x 9. When the car hits it, it is set back to its lane at 1.39.
        truck.transform.position = new Vector3(9f, 0f, truck.position.z);
        Run("collide Car Truck", "frames 2");
        Assert.False(truck.isKinematic);
        Assert.Equal(1.39f, truck.position.x, 3);                         // stays in its lane
        truck.gameObject.SetActive(false);
        // When the spawn point takes the truck from the pool again, it is kinematic and waiting
        // once more.
        Run("send ObstacleGroup1/TruckSpawn GetItem");
        Assert.True(truck.isKinematic);                                   // taken again, it waits again

        Run("collide Car TrafficCone");
        Rigidbody cone = Get<Rigidbody>("TrafficCone");
        // The cone is knocked forward by 150, sideways by 70 either way and up by 15. It then
        // becomes a trigger, so it cannot crash the car.
        Assert.Equal(150f, cone.totalForce.z);
        Assert.Equal(70f, Math.Abs(cone.totalForce.x));
        Assert.Equal(15f, cone.totalForce.y);
        Assert.True(Get<BoxCollider>("TrafficCone").isTrigger);
        Assert.Contains("MasterAudio: play HitNonObstacle", Log.ToString());
        Assert.False(PlayerMover.isDead);
    }

    // ---- 7. World streaming ----

    [Fact]
    public void Job07_WorldStreaming()
    {
        LoadGamePlay();
        // The pool's child names are checked in exact order, repeats included.
        Assert.Equal(new[] { "Bus", "Bus2", "Jeepney", "Jeepney", "Jeepney2", "Jeepney2", "Coin", "Coin", "Coin", "MagnetPwr", "SpeedPwr", "GemPwr", "SackPwr", "Truck",
            "Concrete", "TrafficCone", "RoadConstruction", "Vendor", "VendorWithCustomer", "Tricycle" },
            Find("ObjectsPool").transform.Cast<Transform>().Select(t => t.name));
        Assert.Equal(new Vector3(1.39f, 0f, 90f), At("Truck"));
        Assert.Equal(new Vector3(1.39f, 0f, 150f), At("Concrete"));
        Assert.Equal(new Vector3(-4.66f, 0f, 140f), At("TrafficCone"));
        GameObject bus = new[] { "Bus", "Bus2" }.Select(Find).Single(go => go.activeSelf);
        Assert.Equal(new Vector3(4.66f, 0f, 100f), bus.transform.position);
        Assert.Equal(180f, bus.transform.eulerAngles.y, 1);                  // oncoming
        Assert.Equal(2, Find("ObjectsPool").transform.Cast<Transform>().Count(t => t.name == "Coin" && t.gameObject.activeSelf));
        // Area3 is laid at 800 as soon as the scene loads.
        Assert.Equal(800f, At("Area3").z);                                  // the spare area, laid ahead at once

        Run("click PlayButton");
        // RoadPiece1 turns off once the car is 39 to 50 along, and RoadPiece4 is laid at 120.
        Until(() => !Find("RoadPiece1").activeSelf, 8f);
        Assert.InRange(Car.transform.position.z, 39f, 50f);
        Assert.True(Find("RoadPiece4").activeSelf);
        Assert.Equal(120f, At("RoadPiece4").z);

        // ObstacleGroup1 turns off at 160 to 165, and ObstacleGroup3 is placed at 180.
        Until(() => !Find("ObstacleGroup1").activeSelf, 8f);
        Assert.InRange(Car.transform.position.z, 160f, 165f);
        Assert.True(Find("ObstacleGroup3").activeSelf);
        Assert.Equal(180f, At("ObstacleGroup3").z);
        Assert.False(Find("ObstacleGroup2/Props/Signboard").activeSelf);    // passed
        Assert.True(Find("ObstacleGroup2/Props/Lamppost").activeSelf);
        Run("wait 0.2");
        Assert.Equal(new Vector3(1.39f, 0f, 210f), At("RoadConstruction"));
        Assert.True(Find("RoadConstruction").activeSelf);
        Until(() => !Find("ObstacleGroup2/Props").activeSelf, 2f);
        Assert.True(Car.transform.position.z > 188f);
        // Group 1 comes back whole at 240, and the truck it held reappears at 270.
        Until(() => Find("ObstacleGroup1").activeSelf, 2f);                // back whole, its props on again
        Assert.Equal(240f, At("ObstacleGroup1").z);
        Assert.True(On("ObstacleGroup1/Props/Signboard") && On("ObstacleGroup1/Props/Lamppost"));
        Run("wait 0.2");
        Assert.Equal(new Vector3(1.39f, 0f, 270f), At("Truck"));            // the truck passed was handed back and taken again

        Until(() => !Find("Area1").activeSelf, 12f);                       // passed: back to the pool
        Until(() => Find("Area1").activeSelf, 5f);
        // Area1 returns 400 beyond Area3's 800.
        Assert.Equal(1200f, At("Area1").z);
    }

    [Fact]
    public void World_VehicleVariantsDirectionsAndAFullPool()
    {
        LoadGamePlay();
        ItemGrabber point = Get<ItemGrabber>("ObstacleGroup1/BusSpawn");
        GameObject[] buses = { Find("Bus"), Find("Bus2") };
        // Turning both buses off frees them in the pool before each request, so each spawn returns
        // the one bus taken.
        Func<GameObject> spawn = () =>
        {
            foreach (GameObject b in buses)
                b.SetActive(false);
            Run("send ObstacleGroup1/BusSpawn GetItem");
            return buses.Single(b => b.activeSelf);
        };
        point.direction = ItemGrabber.DIRECTION.Forward;
        // Eight requests are made, to see both variants turn up.
        List<string> picked = Enumerable.Range(0, 8).Select(i => spawn().name).ToList();
        Assert.Contains("Bus", picked);
        Assert.Contains("Bus2", picked);
        Assert.Equal(0f, spawn().transform.eulerAngles.y, 1);
        point.direction = ItemGrabber.DIRECTION.Backward;
        Assert.Equal(180f, spawn().transform.eulerAngles.y, 1);
        point.direction = ItemGrabber.DIRECTION.StayPut;
        GameObject parked = spawn();
        Assert.Equal(0f, parked.transform.eulerAngles.y, 1);
        Assert.Equal(0f, parked.GetComponent<VehicleMover>().movementSpeed);
        Assert.Equal(At("ObstacleGroup1/BusSpawn"), parked.transform.position);
        parked.SetActive(false);
        // The stay-put spawn set its speed to 0. Turning it off gives the speed back.
        Assert.True(parked.GetComponent<VehicleMover>().movementSpeed > 0f);    // its own speed back for the next use

        foreach (GameObject b in buses)
        {
            b.SetActive(true);
            b.transform.position = Vector3.zero;
        }
        // With both buses active, nothing is free, so neither request moves them from the origin.
        Run("send ObstacleGroup1/BusSpawn GetItem", "send ObstacleGroup1/BusSpawn GetItem");
        Assert.All(buses, b => Assert.Equal(Vector3.zero, b.transform.position));   // all in use: none taken
    }

    [Fact]
    public void World_PowerUpRollByUpgradeLevel()
    {
        LoadGamePlay();
        string[] kinds = { "GemPwr", "MagnetPwr", "SackPwr", "SpeedPwr" };
        GameObject[] copies = kinds.Select(Find).ToArray();
        float[] gem = { 0.1f, 0.2f, 0.3f, 0.4f, 0.45f, 0.5f }, others = { 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f };
        const int tries = 1000;
        for (int level = 0; level <= 5; level++)
        {
            // All four upgrade levels are set together, from 0 to 5.
            DataHolder.GemLvl = DataHolder.MagnetLvl = DataHolder.SackLvl = DataHolder.SpeedBoostLvl = level;
            int[] spawned = new int[kinds.Length];
            for (int i = 0; i < tries; i++)
            {
                foreach (GameObject copy in copies)
                    copy.SetActive(false);
                Engine.Message(Find("ObstacleGroup1/PowerUp"), "GetItem", null);
                for (int k = 0; k < kinds.Length; k++)
                    spawned[k] += copies[k].activeSelf ? 1 : 0;
            }
            for (int k = 0; k < kinds.Length; k++)
            {
                // For example, gem at level 0 expects 0.25 × 0.1 = 0.025, about 25 of 1000.
                // Another kind at level 5 expects 0.225, about 225.
                float expected = 0.25f * (k == 0 ? gem[level] : others[level]);   // one kind in four, then the level's chance
                // The allowed error of 0.035 is 35 spawns out of 1000.
                Assert.True(Math.Abs(spawned[k] / (float)tries - expected) < 0.035f, kinds[k] + " at level " + level + ": " + spawned[k]);
            }
        }
        Assert.Equal(At("ObstacleGroup1/PowerUp"), At("GemPwr"));
    }
}
