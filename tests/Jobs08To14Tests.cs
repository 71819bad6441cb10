/*
 * Drives the game with the inherited Run, which sends text commands: trigger and untrigger
 * contacts, clicks, key presses, timed waits and frame steps. Each test then reads scene objects,
 * static game state, saved PlayerPrefs and the accumulated Log. Tests write the prefs they need
 * before StartRun or LoadGamePlay, because the scene reads them as it loads; static fields set
 * afterwards act on the running game directly. Waits usually come in pairs around an edge, one
 * check just before it and one just after. The online leaderboard test also starts a local server
 * process and reaches it by pointing the http_proxy environment variable at its port.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>Jobs 8 to 14 of ../shared/JOBS.md: coins, power-ups, missions, tutorial, continue, results, leaderboards.</summary>
public class Jobs08To14Tests : GameTest
{
    /// <summary>
    /// A coin the car touches adds one to CoinNoTo at once, plays its sound and particle effect,
    /// and hides the coin; a sack adds 50, and the magnet pulls coins in.
    /// </summary>
    [Fact]
    public void Job08_Coins()
    {
        StartRun();
        Run("trigger CoinRow/Coin1 Car");
        // CoinNoTo is the target total; the shown counter eases toward it, so the target is what
        // is checked right after a pickup.
        Assert.Equal(1f, CoinNumber.CoinNoTo);
        Assert.Contains("play CoinSFX", Log.ToString());
        Assert.True(Get<PlayerMover>("Car").CoinEffect.isPlaying);
        Assert.False(Find("CoinRow/Coin1").activeSelf);
        // The easing from the first coin is let finish, so the sack is checked against a settled
        // counter.
        Run("wait 1");

        // A sack makes the total 50 more; only the player takes it.
        Run("trigger Sack Roadblock");
        // This is checked before the car's own pickup, so the log cannot yet hold that sound.
        Assert.DoesNotContain("play SackPickUp", Log.ToString());
        Run("trigger Sack Car", "frames 2");
        Assert.Equal(51f, CoinNumber.CoinNoTo);
        // Two frames after the sack the target is already 51 while the shown text is still on its
        // way up from 1, so the check takes a range.
        Assert.InRange(int.Parse(Txt("CoinNumber")), 2, 40);   // the counter eases to the total
        Run("wait 1");
        // The sack sound appears only after the wait, not in the frame of the pickup.
        Assert.Contains("play SackPickUp", Log.ToString());
        Assert.Equal("51", Txt("CoinNumber"));
        // Above 50 the count is pushed to the missions.
        Assert.Equal(50, MissionManager.CoinsCollected);
        // The total is 1 + 50 = 51 coins, while the mission side holds 50, and that sets the first
        // goal of stage one.
        Assert.Equal(1, DataHolder.Mission1_1);

        // Coins spin; with the magnet on, a coin the CoinMagnet touches flies to the car.
        Transform coin = Find("CoinRow/Coin2").transform, car = Find("Car").transform;
        // The angle is read before the wait, so any spin shows as a change.
        float turn = coin.eulerAngles.y;
        // The magnet pick-up comes first because it switches CoinMagnet on; the coin then meets
        // CoinMagnet, not the car, and half a second brings it within 3 units.
        Run("trigger MagnetPwr Car", "trigger CoinRow/Coin2 CoinMagnet", "wait 0.5");
        Assert.NotEqual(turn, coin.eulerAngles.y);
        Assert.True((coin.position - car.position).magnitude < 3f, "the coin flew to the car");
    }

    /// <summary>
    /// Each pick-up sets the goal flag of the stage that currentMission names, and the saved levels
    /// set how long the magnet and the speed boost last; both timers are checked across their ends.
    /// </summary>
    [Fact]
    public void Job09_PowerUps()
    {
        // These levels are read at StartRun, so they are set before it.
        PlayerPrefs.SetInt("BandLvl", 2);   // magnet 7 s
        PlayerPrefs.SetInt("NitroLvl", 1);  // speed boost 4 s
        PlayerPrefs.SetInt("Gem", 2);
        StartRun();
        PlayerMover mover = Get<PlayerMover>("Car");
        MotionBlur blur = Get<MotionBlur>("MainCamera");
        // This is the starting speed, which the car returns to after the boost.
        float speed = mover.MovementSpeed;
        // Each pick-up reports to its mission hook, at the stage it counts for.
        DataHolder.currentMission = 3;
        Run("trigger MagnetPwr Car");
        Assert.Equal(1, DataHolder.Mission3_2);
        DataHolder.currentMission = 4;
        // An obstacle touching the power-up neither takes it nor plays its sound.
        Run("trigger SpeedPwr Roadblock");
        Assert.DoesNotContain("play SpeedUpPickUp", Log.ToString());
        Run("trigger SpeedPwr Car");
        Assert.Equal(1, DataHolder.Mission4_2);
        DataHolder.currentMission = 6;
        Run("trigger GemPwr Car");
        Assert.Equal(1, DataHolder.Mission6_2);
        DataHolder.currentMission = 5;
        Run("trigger Sack Car");
        Assert.Equal(1, DataHolder.Mission5_2);
        // The 2 saved gems plus 1 from GemPwr give 3, held both in DataHolder and in the player
        // profile.
        Assert.Equal(3, DataHolder.Gem);
        Assert.Equal(3, GameCore.PlayerData.Gem);
        Assert.Contains("play GemPickUp", Log.ToString());
        Assert.True(Find("MagnetDuration").activeSelf && Find("CoinMagnet").activeSelf && Find("SpeedBoostDuration").activeSelf);
        Assert.True(PlayerMover.OnSpeedUp);

        Run("wait 1");
        // One second into the boost the speed sits between 55 and 56 and motion blur is on.
        Assert.InRange(mover.MovementSpeed, 55f, 56f);
        Assert.True(blur.enabled);
        // Measured from the pick-up, the boost and Armor are still on at 3.8 s and both gone by
        // 4.2 s, bracketing the 4 s of nitro level 1.
        Run("wait 2.8");
        Assert.True(Find("SpeedBoostDuration").activeSelf && Find("Armor").activeSelf);
        Run("wait 0.4");
        Assert.False(Find("SpeedBoostDuration").activeSelf || Find("Armor").activeSelf || blur.enabled || PlayerMover.OnSpeedUp);
        // After the boost the speed is back at its start value, up to 0.4 above it.
        Assert.InRange(mover.MovementSpeed, speed, speed + 0.4f);
        // The magnet is still on at 6.8 s and off by 7.2 s, bracketing the 7 s of band level 2.
        Run("wait 2.6");
        Assert.True(Find("MagnetDuration").activeSelf && Find("CoinMagnet").activeSelf);
        Run("wait 0.4");
        Assert.False(Find("MagnetDuration").activeSelf || Find("CoinMagnet").activeSelf);
        // S starts a boost too, for the nitro-level duration.
        Run("key S", "wait 3.8");
        // 3.8 s after S the boost still runs, so the key boost also lasts the level-1 4 s.
        Assert.True(Find("SpeedBoostDuration").activeSelf && PlayerMover.OnSpeedUp);
    }

    /// <summary>
    /// Goals are set as flags during a run and saved when the results come up; the next scene load
    /// reads the saved set and moves the stage shown on.
    /// </summary>
    [Fact]
    public void Job10_Missions()
    {
        // These 300 coins pay for the level-one magnet bought in stage 2.
        PlayerPrefs.SetFloat("Coin", 300f);
        LoadGamePlay();
        Assert.Equal("Mission 1", Txt("CurrentMission"));
        Assert.Equal("Collect 50 Coins in a single run|Reach 100 Meters  in a single run|Jump Over 5 Obstacles  in a single run", Lines());
        // The mission panel opens on load and is gone between 1.2 s and 1.4 s.
        Run("wait 1.2");
        Assert.True(Find("MissionPanel").activeSelf);
        Run("wait 0.2");
        Assert.False(Find("MissionPanel").activeSelf);

        // Jump-overs are counted as the car leaves the trigger, by kind.
        Run("click PlayButton", "wait 4");
        // Leaving a trigger, not entering it, is what counts: five passes of group 2 and one of
        // group 1 give JumpedOver 6, split as 5 obstacles and 1 truck, and 5 obstacles meet goal
        // 1_3.
        for (int i = 0; i < 5; i++)
            Run("untrigger ObstacleGroup2/JumpOver Car");
        Run("untrigger ObstacleGroup1/JumpOver Car");
        Assert.Equal(6, MissionManager.JumpedOver);
        Assert.Equal(5, MissionManager.JumpedOverObstacle);
        Assert.Equal(1, MissionManager.JumpedOverTruck);
        Assert.Equal(1, DataHolder.Mission1_3);
        // The sack and a coin take the run past 50 coins, and ten seconds of driving past 100
        // meters, so goals 1_1 and 1_2 follow.
        Run("trigger Sack Car", "trigger CoinRow/Coin1 Car", "wait 10");
        Assert.Equal(1, DataHolder.Mission1_1);
        Assert.Equal(1, DataHolder.Mission1_2);

        // The run's results save the flags; the next opening moves the stage on.
        Crash();
        // The 0.8 s in Crash plus 5.2 s with no continue reach the results; Main menu reloads the
        // scene, and that load shows stage 2.
        Run("wait 5.2", "click ResultsMainMenu", "wait 0.1");
        Assert.Equal("Mission 2", Txt("CurrentMission"));
        Assert.StartsWith("Buy a Float Upgrade|", Lines());
        Assert.Equal(1, DataHolder.MissionSet1);

        // Stage 2: an upgrade bought, five rallyists jumped over in the third kind of
        // obstacle group, and a front crash into a vendor.
        Run("wait 1.2", "click UpgradeButton", "wait 0.8", "click MagnetBuy", "click UpgradeBack", "wait 0.8");
        // Buying any upgrade sets goal 2_1 at once.
        Assert.Equal(1, DataHolder.Mission2_1);
        // By 9.5 s into this run the third obstacle group and the vendor are on the road.
        Run("click PlayButton", "wait 9.5");
        Assert.True(Find("ObstacleGroup3").activeSelf && Find("Vendor").activeSelf);
        for (int i = 0; i < 5; i++)
            Run("untrigger RallyistJumpOver Car");
        Assert.Equal(1, DataHolder.Mission2_2);
        // The car's front collider meeting the vendor is the front crash of goal 2_3, and it also
        // ends the run, so the next wait reaches the results.
        Run("trigger PlayerMidCollider Vendor");
        Assert.Equal(1, DataHolder.Mission2_3);
        Run("wait 6", "click ResultsMainMenu", "wait 0.1");
        Assert.Equal("Mission 3", Txt("CurrentMission"));

        // Stage 3: a front crash into the oncoming bus; then a Restart counts jump-overs afresh.
        Run("wait 1.2", "click PlayButton", "wait 4", "untrigger ObstacleGroup1/JumpOver Car");
        Assert.Equal(1, MissionManager.JumpedOverTruck);
        // Single fails the step unless exactly one of the two buses is active, and the crash goes
        // into that one.
        Run("trigger PlayerMidCollider " + new[] { "Bus", "Bus2" }.Single(b => Find(b).activeSelf));
        Assert.Equal(1, DataHolder.Mission3_3);
        Run("wait 6", "click RestartButton", "wait 0.1");
        // Restart clears the jump-over counters, so the new run starts from zero.
        Assert.Equal(0, MissionManager.JumpedOver + MissionManager.JumpedOverTruck);
    }

    /// <summary>
    /// The tutorial is on for a fresh profile, and the settings toggle turns it off and on and
    /// saves that as TutorialOnOff. In a run, three trigger zones each stop time until the key
    /// shown is pressed.
    /// </summary>
    [Fact]
    public void Job11_Tutorial()
    {
        LoadGamePlay();
        Assert.True(Find("Tutorial").activeSelf);
        Run("click SettingsButton", "wait 1", "click TutorialToggle");
        Assert.False(Find("Tutorial").activeSelf);
        Assert.Equal("TutorialOff", Get<Image>("TutorialToggle").sprite.name);
        // The toggle writes 0 straight to PlayerPrefs, and that is what the next load reads.
        Assert.Equal(0, PlayerPrefs.GetInt("TutorialOnOff"));
        // Switched off, it stays off at the next load.
        Run("click SettingsBack", "wait 1");
        LoadGamePlay();
        // These objects are looked up after the reload, because the earlier ones belong to the
        // scene that was replaced.
        GameObject tutorial = Find("Tutorial");
        Image toggle = Get<Image>("TutorialToggle");
        Assert.False(tutorial.activeSelf);
        Run("click SettingsButton", "wait 1");
        Assert.Equal("TutorialOff", toggle.sprite.name);
        Run("click TutorialToggle");
        Assert.True(tutorial.activeSelf);
        Assert.Equal("TutorialOn", toggle.sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialOnOff"));
        Run("click SettingsBack", "wait 1", "click PlayButton", "wait 4");

        Transform hand = Find("Hand").transform;
        // Each step holds the trigger object, the arrow object and the key, split on spaces below.
        string[] steps = { "MoveToLeftTrigger LeftArrow A", "MoveToRightTrigger RightArrow D", "MoveToUpTrigger UpArrow W" };
        foreach (string[] s in steps.Select(x => x.Split(' ')))
        {
            // After two frames the zone has hidden, the hand and arrow show, and timeScale is 0.
            Run("trigger " + s[0] + " Car", "frames 2");
            Assert.True(hand.gameObject.activeSelf && Find(s[1]).activeSelf && !Find(s[0]).activeSelf);
            Assert.Equal(0f, Time.timeScale);
            // The hand's position is kept so its movement over the next frames can be measured.
            Vector3 at = hand.localPosition;
            Run("frames 3");
            Assert.Equal(6f, (at - hand.localPosition).magnitude, 3);   // the swipe demo runs while time stands
            // The matching key closes the step and gives back normal time.
            Run("key " + s[2]);
            Assert.False(hand.gameObject.activeSelf || Find(s[1]).activeSelf);
            Assert.Equal(1f, Time.timeScale);
        }
        // Left then right brings the car back to the second lane, and the up step leaves it in a
        // jump.
        Assert.Equal(PlayerMover.LANE.Second, PlayerMover.lane);
        Assert.True(Get<PlayerMover>("Car").onJump);
        // The done flag is only held in DataHolder here; it is saved when the results come up.
        Assert.Equal(1, DataHolder.TutorialDone);

        // Once the done flag is saved (results), the tutorial stays away, even when switched on.
        Crash();
        Run("wait 5.2", "click ResultsMainMenu", "wait 1.2");
        Assert.False(Find("Tutorial").activeSelf);
        // Toggling twice leaves the setting on, yet the saved done flag keeps the tutorial hidden.
        Run("click SettingsButton", "wait 1", "click TutorialToggle", "click TutorialToggle");
        Assert.False(Find("Tutorial").activeSelf);
    }

    /// <summary>
    /// The test crashes the run, then checks the gem continue, the ad continue, recovery after a
    /// continue, and the panel giving way to the results and the leaderboard.
    /// </summary>
    [Fact]
    public void Job12_Continue()
    {
        // One gem is exactly the first continue price, so the count falls to 0.
        PlayerPrefs.SetInt("Gem", 1);
        StartRun();
        GameObject car = Find("Car"), panel = Find("ContinuePanel");
        // Three side bumps crash the run; the bumps smoke.
        for (int i = 0; i < 3; i++)
            Run("trigger Truck PlayerSideCollider");
        // The third side hit ends the run.
        Assert.True(PlayerMover.isDead);
        Assert.True(Get<ParticleSystem>("SmokeBlack").isPlaying);
        Run("wait 0.8");
        Assert.True(panel.activeSelf);
        Assert.Equal("1", Txt("GemToContinue"));
        Assert.Equal("1", Txt("CurrentGem"));
        // While the panel is open the gameplay music bus is at half volume, and a continue puts it
        // back to 1.
        Assert.Equal(0.5f, MasterAudio.BusVolumes["GamePlayBGM"]);   // the music halved

        Run("click Continue");
        Assert.Equal(0, DataHolder.Gem);
        // The continue removes the obstacle that was hit and stops its smoke.
        Assert.False(PlayerMover.isDead || panel.activeSelf || Find("Truck").activeSelf || Get<ParticleSystem>("SmokeBlack").isPlaying);
        Assert.True(PlayerMover.Recovering);
        Assert.Equal(3f, PlayerMover.RecoveryDuration);
        // The player's recovery lasts 3 s while the blink runs on for 5 s.
        Assert.Equal(5f, RendererBlinker.RecoveryDuration);
        Assert.Equal(1f, MasterAudio.BusVolumes["GamePlayBGM"]);
        Assert.True(car.GetComponent<CapsuleCollider>().isTrigger);
        // The box collider is off at 2.9 s and back by 3.1 s, bracketing the 3 s recovery.
        Run("wait 2.9");
        Assert.False(car.GetComponent<BoxCollider>().enabled);
        Run("wait 0.2");
        Assert.True(car.GetComponent<BoxCollider>().enabled);
        Assert.False(PlayerMover.Recovering);

        // The ad continue.
        Crash();
        // The gem count is kept to show that the ad continue costs nothing.
        int gems = GameCore.PlayerData.Gem;
        Run("click WatchAd");
        Assert.Equal(gems, GameCore.PlayerData.Gem);   // the ad pays for it
        Assert.False(PlayerMover.isDead || panel.activeSelf || Find("Roadblock").activeSelf);
        Assert.Contains("GAProgressionStatusStart ContinueGame_WatchVideoAd", Log.ToString());

        // The bar runs out: the results and the leaderboard slide in.
        Run("wait 3.1");
        // The ad continue hid the roadblock, so after the 3.1 s recovery it is turned back on for
        // the next crash.
        Find("Roadblock").SetActive(true);
        Crash();
        // Counted from the hit, the panel is still up at 5.6 s and gone at 5.8 s, when the results
        // open.
        Run("wait 4.8");
        Assert.True(panel.activeSelf);
        Run("wait 0.2");
        Assert.False(panel.activeSelf);
        Assert.True(Find("ResultsPanel").activeSelf && Find("LeaderboardHolder").activeInHierarchy);
        Run("wait 1");
        // One second later the leaderboard has slid to x 0, to one decimal place.
        Assert.Equal(0f, Find("LeaderboardHolder").transform.localPosition.x, 1);
    }

    /// <summary>
    /// After a run the coins, distance and character use are saved, and the results count up to
    /// them. Restart begins a new run at once, while Main menu goes back to the menu.
    /// </summary>
    [Fact]
    public void Job13_Results()
    {
        // Half a saved coin plus two one-coin pickups give 2.5, while the results show the run's
        // 2.
        PlayerPrefs.SetFloat("Coin", 0.5f);
        PlayerPrefs.SetString("CharacterSelected", "Roxas");
        StartRun();
        Run("trigger CoinRow/Coin1 Car", "trigger CoinRow/Coin2 Car", "wait 5");
        Crash();
        Run("wait 5.2");
        // The rounded distance d is the expected score throughout.
        int d = Mathf.RoundToInt(Distance.TraveledDistance);
        Assert.True(d > 50);
        Assert.Equal(2.5f, DataHolder.Coin);                    // the run's count, not the eased one
        Assert.Equal(2.5f, PlayerPrefs.GetFloat("Coin"));
        // The first run of the chosen character sets its use to 1 in the running, pending and last
        // counters, and its traveled counters to d.
        Assert.Equal(new[] { 1, 1, 1, d, d, d }, new[] { DataHolder.RoxasUsed, DataHolder.RoxasUsedTmp, DataHolder.RoxasUsedLast,
            DataHolder.RoxasTraveled, DataHolder.RoxasTraveledTmp, DataHolder.RoxasTraveledLast });
        Assert.Equal(new[] { 1, d, d }, new[] { PlayerPrefs.GetInt("RoxasUsed"), PlayerPrefs.GetInt("RoxasTraveled"), PlayerPrefs.GetInt("RoxasTraveledLast") });
        // The best score starts empty, so this run's d becomes it.
        Assert.Equal(d, GameCore.PlayerData.BestScore);
        Assert.Contains("GAProgressionStatusComplete GameOver score " + d, Log.ToString());
        Assert.True(int.Parse(Txt("DistanceTraveled")) < d);   // the numbers ease in
        Run("wait 2");
        // Two seconds later the eased texts have reached d.
        Assert.Equal(d.ToString(), Txt("DistanceTraveled"));
        Assert.Equal(d.ToString(), Txt("LongestDistance"));
        Assert.Equal("2", Txt("CoinsCollected"));

        // Restart reloads GamePlay and starts at once; a shorter run keeps the best distance.
        Run("click RestartButton", "wait 0.5");
        // Half a second after Restart the game is already running and the Play button is hidden.
        Assert.True(GameCore.IsGameStart);
        Assert.False(Find("PlayButton").activeSelf);
        Run("wait 3");
        // Only 3 s of driving make this run shorter than the first, so the longest distance stays
        // d.
        Crash();
        Run("wait 5.2", "wait 2");
        Assert.True(Mathf.RoundToInt(Distance.TraveledDistance) < d);
        Assert.Equal(d.ToString(), Txt("LongestDistance"));
        // The second run adds a second use of the same character.
        Assert.Equal(2, DataHolder.RoxasUsed);

        // Main menu reloads to the menu; the third results screen shows an ad.
        Run("click ResultsMainMenu", "wait 1.2");
        Assert.False(GameCore.IsGameStart);
        Assert.True(Find("PlayButton").activeSelf);
        Run("click PlayButton", "wait 4");
        Crash();
        // This is the third results screen, and its ad is logged between 4.9 s and 5.2 s after
        // Crash's own wait.
        Run("wait 4.9");
        int ads = Count("Ad: ");
        Run("wait 0.3");
        Assert.True(Find("ResultsPanel").activeSelf);
        Assert.Equal(ads + 1, Count("Ad: "));
    }

    /// <summary>
    /// Saved use and distance counters fill the offline leaderboard: rows run high to low, bars are
    /// filled relative to the top value, and two buttons open links.
    /// </summary>
    [Fact]
    public void Job14_Leaderboards()
    {
        // Values go to the six keys in the order SetRecords lists them.
        SetRecords("Used", 3, 7, 1, 5, 2, 4);              // Roxas, Poe, Binay, Miriam, Bayaw, Duterte
        SetRecords("Traveled", 900, 100, 250, 50, 300, 120);
        LoadGamePlay();
        Run("click LeaderboardButton", "wait 1.6");
        // The row labels are display names, not the key names that the picture sprites carry.
        Assert.Equal("1.Grasya 2.Merry 3.Rod 4.Maru 5.Bayaw 6.Jojo", Row("UsedName"));
        Assert.Equal(" - 7| - 5| - 4| - 3| - 2| - 1", Row("UsedCount", "|"));
        Assert.Equal("Poe Miriam Duterte Roxas Bayaw Binay", string.Join(" ", Enumerable.Range(1, 6).Select(i => Get<Image>("UsedPic" + i).sprite.name)));
        // The second bar is its count over the top count, 5 / 7.
        Assert.Equal(5f / 7f, Get<Image>("UsedBar2").fillAmount, 4);
        Assert.Equal("1.Maru 2.Bayaw 3.Jojo 4.Rod 5.Grasya 6.Merry", Row("TraveledName"));
        Assert.Equal(" - 900| - 300| - 250| - 120| - 100| - 50", Row("TraveledCount", "|"));
        Assert.Equal("Roxas Bayaw Binay", string.Join(" ", Enumerable.Range(1, 3).Select(i => Get<Image>("TraveledPic" + i).sprite.name)));
        // The third distance over the top is 250 / 900, about 0.2778.
        Assert.Equal(250f / 900f, Get<Image>("TraveledBar3").fillAmount, 4);
        Run("click LeaderboardTV5", "click LeaderboardNews5");
        Assert.Contains("OpenURL: https://www.facebook.com/ExampleChannel", Log.ToString());
        Assert.Contains("OpenURL: http://www.news.example", Log.ToString());
    }

    /// <summary>The online view against the leaderboard server stand-in, then without it.</summary>
    [Fact]
    public async Task Job14_OnlineBoardThroughTheServer_AndFallback()
    {
        // The server assembly is found under the repository root, which is looked up from the
        // test's output folder.
        string dll = Path.Combine(Program.FindRepo(AppContext.BaseDirectory), "stubs", "LeaderboardServer", "bin", "Debug", "net10.0", "LeaderboardServer.dll");
        async Task<Process> Serve(int port, string privateCode, params string[] entries)
        {
            // The server takes its address first, then a private code and a public code.
            Process started = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" 127.0.0.1:" + port + " " + privateCode + " YOUR_DREAMLO_PUBLIC_CODE")
            { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false });
            using (HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(2) })
            {
                string add = "http://127.0.0.1:" + port + "/lb/" + privateCode + "/add/";
                // The first add also serves as a readiness probe: it is retried every 100 ms while
                // the server starts, and the exception filter lets the error through after 100
                // retries, about 10 s.
                for (int i = 0; ; i++)
                {
                    try { await http.GetStringAsync(add + entries[0]); break; }
                    catch (Exception) when (i < 100) { await Task.Delay(100); }
                }
                foreach (string entry in entries.Skip(1))
                    await http.GetStringAsync(add + entry);
            }
            return started;
        }
        int port = FreePort();
        // Each entry holds a name, a use count and a distance, split by slashes; the checks below
        // read the second field as uses and the third as distance.
        string[] board = { "Roxas/10/5000", "Binay/20/3000", "Poe/5/100000", "Miriam/1200/2500000", "Bayaw/1/10", "Duterte/30/2100000000" };
        Process server = await Serve(port, "YOUR_DREAMLO_PRIVATE_CODE", board);
        Process refusing = null;
        try
        {
            // Roxas has two runs not yet sent; my records differ from the board.
            PlayerPrefs.SetInt("PoeUsed", 3);
            PlayerPrefs.SetInt("RoxasUsedTmp", 2);
            PlayerPrefs.SetInt("RoxasTraveledTmp", 300);
            // The game's web requests go through http_proxy, so pointing it at this port sends
            // them to the server.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            LoadGamePlay();
            Image toggle = Get<Image>("OnlineToggle");
            // The toggle shows Loading until the board arrives, within two seconds here.
            Run("click LeaderboardButton", "wait 1.6", "click OnlineToggle");
            Assert.Equal("Online", toggle.sprite.name);
            Assert.True(Find("Loading").activeSelf);
            Run("wait 2");
            Assert.False(Find("Loading").activeSelf);
            Assert.Equal("1.Merry 2.Rod 3.Jojo 4.Maru 5.Grasya 6.Bayaw", Row("UsedName"));
            // The 2 pending runs are added to the board's 10 uses, giving 12, and 300 to its 5000
            // distance, giving 5300, shown as 5.3K; larger counts shorten to K, M and B.
            Assert.Equal(" - 1.2K| - 30| - 20| - 12| - 5| - 1", Row("UsedCount", "|"));   // Roxas 10 + 2 uploaded
            Assert.Equal("1.Rod 2.Merry 3.Grasya 4.Maru 5.Jojo 6.Bayaw", Row("TraveledName"));
            Assert.Equal(" - 2.1B| - 2.5M| - 100K| - 5.3K| - 3K| - 10", Row("TraveledCount", "|"));
            Assert.Equal("Miriam", Get<Image>("UsedPic1").sprite.name);
            // An accepted upload clears the pending counters and keeps the board's values as the
            // last known: 12, 5300 and the fourth entry's 1200.
            Assert.Equal(0, PlayerPrefs.GetInt("RoxasUsedTmp"));
            Assert.Equal(new[] { 12, 5300, 1200 }, new[] { PlayerPrefs.GetInt("RoxasUsedLast"), PlayerPrefs.GetInt("RoxasTraveledLast"), PlayerPrefs.GetInt("MiriamUsedLast") });

            // A board that refuses the upload (it takes another private code): the runs stay pending.
            int refusingPort = FreePort();
            // The new board starts from what the first upload left, so only the refused runs
            // differ.
            board[0] = "Roxas/12/5300";
            refusing = await Serve(refusingPort, "ANOTHER_PRIVATE_CODE", board);
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + refusingPort);
            DataHolder.RoxasUsedTmp = 1;
            DataHolder.RoxasTraveledTmp = 40;
            // Two clicks go offline and back online, which sends a fresh request to the new board.
            Run("click OnlineToggle", "click OnlineToggle", "wait 2");
            Assert.Equal(new[] { 1, 40 }, new[] { PlayerPrefs.GetInt("RoxasUsedTmp"), PlayerPrefs.GetInt("RoxasTraveledTmp") });
        }
        finally
        {
            // refusing stays null if its server never started; Kill(true) ends the whole process
            // tree, and WaitForExit waits for it to finish.
            foreach (Process running in new[] { server, refusing }.Where(p => p != null))
            {
                running.Kill(true);
                running.WaitForExit();
            }
        }

        // No answer (the proxy at a closed port): the last known records show.
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + FreePort());
        // Nothing listens on the fresh port, so requests get no answer.
        Run("click OnlineToggle");
        Assert.Equal("Offline", Get<Image>("OnlineToggle").sprite.name);
        Assert.Equal("1.Grasya", Txt("UsedName1"));   // back to my records
        Run("click OnlineToggle", "wait 2");
        // Online with no answer, the board falls back to the last-known values kept from the
        // earlier upload.
        Assert.Equal("1.Merry 2.Rod 3.Jojo 4.Maru 5.Grasya 6.Bayaw", Row("UsedName"));
        Assert.Equal(" - 1.2K| - 30| - 20| - 12| - 5| - 1", Row("UsedCount", "|"));
        Assert.False(Find("Loading").activeSelf);
    }

    // ---- the rules the jobs rest on ----

    [Fact]
    public void ContinuePrice_LadderByContinues_AndNotEnoughGemsDoesNothing()
    {
        // 61 gems pay the whole ladder, 1+1+2+2+3+4+4+5+10+15 = 47, and leave 14, one short of the
        // final 15.
        PlayerPrefs.SetInt("Gem", 61);
        StartRun();
        int[] ladder = { 1, 1, 2, 2, 3, 4, 4, 5, 10, 15 };
        int gems = 61;
        foreach (int price in ladder)
        {
            // The continue hides the roadblock, so it is put back before each crash.
            Find("Roadblock").SetActive(true);
            Crash();
            Assert.Equal(price.ToString(), Txt("GemToContinue"));
            Run("click Continue");
            gems -= price;
            Assert.Equal(gems, DataHolder.Gem);
            Assert.False(PlayerMover.isDead);
            // Waiting out the 3 s recovery lets the next crash count.
            Run("wait 3.1");
        }
        // 14 gems against a price of 15.
        Find("Roadblock").SetActive(true);
        Crash();
        Assert.Equal("15", Txt("GemToContinue"));
        Run("click Continue");
        Assert.Equal(14, DataHolder.Gem);
        // Short of gems, Continue changes nothing: the car stays dead, the panel stays open and
        // the roadblock stays in place.
        Assert.True(PlayerMover.isDead && Find("ContinuePanel").activeSelf && Find("Roadblock").activeSelf);
    }

    /// <summary>
    /// Each decal level adds half a coin to a pickup: level 0 gives 1 and level 5 gives 3.5.
    /// </summary>
    [Fact]
    public void CoinValue_ByDecalLevel()
    {
        StartRun();
        float[] values = { 1f, 1.5f, 2f, 2.5f, 3f, 3.5f };
        for (int level = 0; level < values.Length; level++)
        {
            DataHolder.DecalLvl = level;
            float before = CoinNumber.CoinNoTo;
            // A pickup hides the coin, so it is shown again before each touch.
            Find("CoinRow/Coin1").SetActive(true);
            Run("trigger CoinRow/Coin1 Car");
            // The gain is measured from the total just before, so earlier pickups do not matter.
            Assert.Equal(values[level], CoinNumber.CoinNoTo - before);
        }
    }

    /// <summary>
    /// Counts of 1000 and below show in full; 1500 shows as 1.5K, 12000 as 12K, 3400000 as 3.4M and
    /// 2100000000 as 2.1B.
    /// </summary>
    [Fact]
    public void RecordCounts_AbbreviatedAsKMB()
    {
        SetRecords("Used", 999, 1500, 2500000, 1000, 0, 0);
        SetRecords("Traveled", 2100000000, 3400000, 12000, 7, 0, 0);
        LoadGamePlay();
        Run("click LeaderboardButton", "wait 1.6");
        // Only the first four rows are compared, because the last two characters hold 0.
        Assert.Equal(" - 2.5M| - 1.5K| - 1000| - 999", string.Join("|", Row("UsedCount", "|").Split('|').Take(4)));
        Assert.Equal(" - 2.1B| - 3.4M| - 12K| - 7", string.Join("|", Row("TraveledCount", "|").Split('|').Take(4)));
    }

    /// <summary>
    /// More finished goals are saved before each load: stage 1 still shows with two of its goals,
    /// stage 2 once all three are set, stage 3 after stage 2's goals, and stage 6 once stages 3 to
    /// 6 are done.
    /// </summary>
    [Fact]
    public void MissionStage_MovesOnWhenItsSetIsComplete()
    {
        string[] stages = { "Mission 1", "Mission 2", "Mission 3", "Mission 6" };
        string[][] done = { new[] { "1_1", "1_2" }, new[] { "1_3" }, new[] { "2_1", "2_2", "2_3" },
            new[] { "3_1", "3_2", "3_3", "4_1", "4_2", "4_3", "5_1", "5_2", "5_3", "6_1", "6_2", "6_3" } };
        for (int i = 0; i < stages.Length; i++)
        {
            foreach (string goal in done[i])
                PlayerPrefs.SetInt("Mission" + goal, 1);
            if (i > 0)
                DataHolder.get.Load();   // the kept DataHolder does not reload on a scene load
            LoadGamePlay();
            Assert.Equal(stages[i], Txt("CurrentMission"));
        }
        // With every goal done, stage 6 and its three lines stay shown.
        Assert.Equal("Jump Over 5 tricycle in a single run|Pick Up a Gem|Jump 50 times in a single run", Lines());
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, new[] { DataHolder.MissionSet1, DataHolder.MissionSet2, DataHolder.MissionSet3,
            DataHolder.MissionSet4, DataHolder.MissionSet5, DataHolder.MissionSet6 });
    }

    // ---- helpers ----

    /// <summary>A front hit on the roadblock, and the 0.7 s until the continue panel shows.</summary>
    void Crash()
    {
        // The roadblock meeting the car's front collider is a front hit.
        Run("trigger Roadblock PlayerMidCollider", "wait 0.8");
        Assert.True(Find("ContinuePanel").activeSelf);
    }

    static string Txt(string spec)
    {
        return Get<Text>(spec).text;
    }

    static string Lines()
    {
        // The three mission lines are joined by bars, so one assertion checks them and their
        // order.
        return Txt("Mission1") + "|" + Txt("Mission2") + "|" + Txt("Mission3");
    }

    static string Row(string prefix, string separator = " ")
    {
        // The six numbered texts, prefix1 to prefix6, are the six rows.
        return string.Join(separator, Enumerable.Range(1, 6).Select(i => Txt(prefix + i)));
    }

    /// <summary>Saved counters of Roxas, Poe, Binay, Miriam, Bayaw and Duterte.</summary>
    static void SetRecords(string kind, params int[] values)
    {
        // Value i goes to the key names[i] + kind, so values needs at least six entries.
        string[] names = { "Roxas", "Poe", "Binay", "Miriam", "Bayaw", "Duterte" };
        for (int i = 0; i < names.Length; i++)
            PlayerPrefs.SetInt(names[i] + kind, values[i]);
    }

    int Count(string text)
    {
        // Escape makes the text match literally, and every match in the whole log counts, earlier
        // output included.
        return Regex.Matches(Log.ToString(), Regex.Escape(text)).Count;
    }

    static int FreePort()
    {
        // Port 0 lets the system pick a free loopback port, which is read back from the endpoint
        // before the listener is released.
        TcpListener listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
