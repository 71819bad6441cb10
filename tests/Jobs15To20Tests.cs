/*
 * Checks the upgrade shop and gem bundles, settings and sound, the saving and loading of game data
 * and the player profile, interstitial ads, loaded resources, and the recovery blink and truck
 * looks. Out cuts out just the log text an action added, and SavedPrefs uses it to read the stored
 * prefs file back through the host's prefs command. The static tables hold the price ladder that
 * all seven upgrade kinds share, and Level reads a kind's level from DataHolder by reflection.
 * Stored writes a starting balance to disk before a scene loads and reads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 15 to 20: upgrades, settings and sound, save data and profile, ads, resources, blink and looks.</summary>
public class Jobs15To20Tests : GameTest
{
    /// <summary>
    /// These names prefix each kind's shop objects; SpeedUp's level is kept in the SpeedBoostLvl
    /// field.
    /// </summary>
    static readonly string[] Kinds = { "Magnet", "Sack", "Gem", "SpeedUp", "Decal", "Band", "Nitro" };
    /// <summary>
    /// The price of the next level, for levels 0 to 4.
    /// </summary>
    static readonly int[] Prices = { 300, 800, 2000, 4500, 10000 };
    /// <summary>
    /// The same prices as the shop prints them, with thousands separators.
    /// </summary>
    static readonly string[] PriceTexts = { "300", "800", "2,000", "4,500", "10,000" };
    /// <summary>
    /// Bar fill for levels 0 to 5, where 5 is full.
    /// </summary>
    static readonly float[] Fills = { 0.1f, 0.2f, 0.4f, 0.6f, 0.8f, 1f };
    /// <summary>
    /// Bar colour for levels 0 to 5.
    /// </summary>
    static readonly Color[] Colours = { Color.red, Color.red, Color.magenta, Color.yellow, Color.blue, Color.green };

    // ---- helpers ----

    /// <summary>What the actions printed.</summary>
    string Out(Action action)
    {
        // The log only grows, so the text past its earlier length is what the action wrote.
        int at = Log.ToString().Length;
        action();
        return Log.ToString().Substring(at);
    }

    /// <summary>What the PlayerPrefs file holds, as the host's prefs command prints it.</summary>
    string SavedPrefs()
    {
        return Out(() => Run("prefs"));
    }

    static int Count(string text, string what)
    {
        return Regex.Matches(text, Regex.Escape(what)).Count;
    }

    static string Txt(string name)
    {
        return Get<Text>(name).text;
    }

    /// <summary>Stores progress as an earlier session of the game would have left it.</summary>
    static void Stored(float coins = 0f, int gems = 0)
    {
        PlayerPrefs.SetFloat("Coin", coins);
        PlayerPrefs.SetInt("Gem", gems);
        // The values are saved to the file so the scene reads them and SavedPrefs prints them.
        PlayerPrefs.Save();
    }

    void OpenShop()
    {
        Run("click UpgradeButton", "wait 0.8");
    }

    static int Level(string kind)
    {
        // The field name is built from the kind, so Magnet gives MagnetLvl and SpeedUp gives
        // SpeedBoostLvl.
        return (int)typeof(DataHolder).GetField((kind == "SpeedUp" ? "SpeedBoost" : kind) + "Lvl").GetValue(null);
    }

    /// <summary>A front hit on the first obstacle on the road.</summary>
    void Crash()
    {
        // This picks the first active object tagged Obstacle in the engine's list, and the
        // one-second wait covers the delay before the continue panel.
        GameObject obstacle = Engine.AllObjects.First(go => go.activeInHierarchy && go.tag == "Obstacle");
        Run("trigger PlayerMidCollider " + Commands.Path(obstacle), "wait 1");
    }

    // ---- 15 Upgrades ----

    [Fact]
    public void Job15_Upgrades()
    {
        // 1000.6 coins and 7 gems, with the band at level 5, the top.
        Stored(1000.6f, 7);
        PlayerPrefs.SetInt("BandLvl", 5);
        LoadGamePlay();
        OpenShop();
        Assert.Equal("1000", Txt("ShopCoins"));                 // rounded down, as it is compared
        Assert.Equal("7", Txt("ShopGems"));
        Assert.Equal("300", Txt("MagnetCost"));
        // A level-0 bar is 0.1 full and red.
        Assert.Equal(0.1f, Get<Image>("MagnetLvl").fillAmount);
        Assert.Equal(Color.red, Get<Image>("MagnetLvl").color);
        Assert.Equal(Color.green, Get<Image>("BandLvl").color);
        Assert.Equal(1f, Get<Image>("BandLvl").fillAmount);
        // At the top level the buy button and the coin icon are hidden.
        Assert.False(Find("BandBuy").activeSelf);
        Assert.False(Find("BandCoin").activeSelf);

        Run("click MagnetBuy");
        Assert.Equal(1, DataHolder.MagnetLvl);
        // 1000.6 - 300 = 700.6, shown as 700.
        Assert.Equal(700.6f, DataHolder.Coin, 3);
        Assert.Equal("700", Txt("ShopCoins"));
        Assert.Equal("800", Txt("MagnetCost"));
        Assert.Equal(0.2f, Get<Image>("MagnetLvl").fillAmount);
        // The purchase is already in the prefs file, so a purchase saves the data.
        string saved = SavedPrefs();
        Assert.Contains("MagnetLvl = 1 (int)", saved);
        Assert.Contains("Coin = 700.6", saved);
    }

    [Fact]
    public void UpgradePriceStepsAndNotEnoughCoins()
    {
        LoadGamePlay();
        OpenShop();
        // Not enough: the notice slides up from -100 and fades in, stays, then slides on up and
        // fades out; a tap while it shows starts no second one; nothing is bought.
        Text notice = Get<Text>("NotEnoughCoins");
        // The notice starts 100 below its resting place, fully transparent.
        Run("click MagnetBuy");
        Assert.True(notice.gameObject.activeSelf);
        Assert.Equal(-100f, notice.transform.localPosition.y);
        Assert.Equal(0f, notice.color.a);
        // At 0.5 s the notice rests fully shown, and the second tap starts no new one.
        Run("wait 0.5", "click MagnetBuy");
        Assert.Equal(0f, notice.transform.localPosition.y, 2);
        Assert.Equal(1f, notice.color.a, 2);
        // At 1.4 s it is 100 above and faded out, and by 2.4 s it is off.
        Run("wait 0.9");
        Assert.Equal(100f, notice.transform.localPosition.y, 2);
        Assert.Equal(0f, notice.color.a, 2);
        Run("wait 1");
        Assert.False(notice.gameObject.activeSelf);
        Assert.Equal(0, DataHolder.MagnetLvl);
        Run("click MagnetBuy");
        Assert.True(notice.gameObject.activeSelf);

        // Each of the seven climbs 300, 800, 2,000, 4,500, 10,000: a coin short is refused, the
        // exact price is paid; at 5 the bar is full and the price, coin and button go.
        foreach (string kind in Kinds)
        {
            // At level 2, for example, 1999.5 coins are refused and kept, then 2000 buys level 3
            // and leaves 0.
            for (int level = 0; level < 5; level++)
            {
                Assert.Equal(PriceTexts[level], Txt(kind + "Cost"));
                Assert.Equal(Fills[level], Get<Image>(kind + "Lvl").fillAmount);
                Assert.Equal(Colours[level], Get<Image>(kind + "Lvl").color);
                DataHolder.Coin = Prices[level] - 0.5f;
                Run("click " + kind + "Buy");
                Assert.Equal(level, Level(kind));
                Assert.Equal(Prices[level] - 0.5f, DataHolder.Coin);
                DataHolder.Coin = Prices[level];
                Run("click " + kind + "Buy");
                Assert.Equal(level + 1, Level(kind));
                Assert.Equal(0f, DataHolder.Coin);
            }
            // Past level 5 the cost text is empty and the bar is full and green.
            Assert.Equal("", Txt(kind + "Cost"));
            Assert.Equal(1f, Get<Image>(kind + "Lvl").fillAmount);
            Assert.Equal(Color.green, Get<Image>(kind + "Lvl").color);
            Assert.False(Find(kind + "Buy").activeSelf);
            Assert.False(Find(kind + "Coin").activeSelf);
        }
    }

    [Fact]
    public void GemBundlesAndTheirTwoSecondLock()
    {
        // Bundles in shop order, with their coin costs and gem counts.
        string[] bundles = { "PileOfGems", "ClumpOfGems", "BagOfGems", "PotOfGems", "SackOfGems", "BalikBayanOfGems" };
        int[] costs = { 10000, 28000, 60000, 143000, 315000, 730000 };
        int[] gems = { 20, 60, 130, 300, 650, 1500 };
        LoadGamePlay();
        OpenShop();
        // Half a coin short of the cheapest bundle.
        DataHolder.Coin = 9999.5f;
        Run("click PileOfGems");
        Assert.Equal(0, DataHolder.Gem);
        Assert.True(Find("NotEnoughCoins").activeSelf);
        int total = 0;
        for (int i = 0; i < 6; i++)
        {
            // Twice the cost leaves exactly the cost after a purchase, which shows the coins were
            // taken once.
            DataHolder.Coin = 2 * costs[i];
            Run("click " + bundles[i]);
            // The running gem totals are 20, 80, 210, 510, 1160 and 2660.
            total += gems[i];
            Assert.Equal(total, DataHolder.Gem);
            Assert.Equal(costs[i], DataHolder.Coin);
            Assert.Equal(total.ToString(), Txt("ShopGems"));
            Assert.Contains("Gem = " + total + " (int)", SavedPrefs());
            // Locked for 2 s: a tap on any bundle, with coins enough, buys nothing.
            Run("wait 1.9", "click " + bundles[i], "click PileOfGems");
            // Taps at 1.9 s change nothing.
            Assert.Equal(total, DataHolder.Gem);
            Assert.Equal(costs[i], DataHolder.Coin);
            // At 2.05 s after the purchase the lock has ended.
            Run("wait 0.15");
        }
        // The 730000 coins left buy the last bundle again and leave 0.
        Run("click BalikBayanOfGems");
        Assert.Equal(total + 1500, DataHolder.Gem);
        Assert.Equal(0f, DataHolder.Coin);
        // Leaving the shop within the 2 s does not keep it locked.
        Run("click UpgradeBack", "wait 0.8");
        // Reopened within the 2 s, the shop sells at once: 20 more gems.
        OpenShop();
        DataHolder.Coin = 10000;
        Run("click PileOfGems");
        Assert.Equal(total + 1520, DataHolder.Gem);
    }

    // ---- 16 Settings and sound ----

    [Fact]
    public void Job16_SettingsAndSound()
    {
        MasterAudio.BusVolumes.Clear();   // the stand-in's buses outlive a test
        LoadGamePlay();
        // A first run starts both volumes at 1.
        Assert.Equal(1f, DataHolder.MusicVolumeValue);
        Assert.Equal(1f, DataHolder.SFXVolumeValue);
        Assert.Equal(1f, MasterAudio.BusVolumes["GamePlayBGM"]);
        // The music slider moves the gameplay music bus and the menu music group together.
        Run("click SettingsButton", "wait 0.8", "slide MusicSlider 0.3");
        Assert.Equal(0.3f, MasterAudio.BusVolumes["GamePlayBGM"]);
        Assert.Equal(0.3f, MasterAudio.GroupVolumes["MainMenuBGM"]);   // the menu music follows at once
        Run("slide SFXSlider 0.6");
        Assert.Equal(0.6f, MasterAudio.BusVolumes["GamePlaySFX"]);
        // Back saves the volumes and plays the button sound at the new effects volume.
        Assert.Contains("play Button at volume 0.6", Out(() => Run("click SettingsBack")));   // its group alone, on no bus
        Assert.Equal(0.3f, DataHolder.MusicVolumeValue);
        Assert.Equal(0.6f, DataHolder.SFXVolumeValue);
        string saved = SavedPrefs();
        Assert.Contains("MusicVolumeValue = 0.3 (float)", saved);
        Assert.Contains("SFXVolumeValue = 0.6 (float)", saved);
        Assert.Contains("VolumeChanged = 1 (float)", saved);

        // A slider moved without Back is not kept: the next load puts the saved volumes back.
        Run("wait 0.8", "click SettingsButton", "wait 0.8", "slide MusicSlider 0.9", "slide SFXSlider 0.1");
        // The unsaved slider positions are dropped on reload.
        Engine.LoadScene("GamePlay");
        Assert.Equal(0.3f, MasterAudio.BusVolumes["GamePlayBGM"]);
        Assert.Equal(0.6f, MasterAudio.BusVolumes["GamePlaySFX"]);

        // Mouse0 plays one sound and Mouse1 stops a bus, as the log shows.
        Assert.Contains("MasterAudio: play Twerk", Out(() => Run("key Mouse0")));
        Assert.Contains("MasterAudio: stop bus sarsa", Out(() => Run("key Mouse1")));
    }

    /// <summary>
    /// Each SoundController message plays exactly one named sound, and the pick-up sounds also play
    /// NaisOne between 0.18 s and 0.28 s later.
    /// </summary>
    [Fact]
    public void EachEffectPlaysByNameAndPickUpsAddNaisOne()
    {
        LoadGamePlay();
        string[,] effects = {
            { "PlayBGM", "GamePlayBGM" }, { "PlayCoinSFX", "CoinSFX" }, { "ArmorBreakSFX", "ArmorBreak" }, { "HitSFX", "Hit" },
            { "HitNonObstacleSFX", "HitNonObstacle" }, { "JumpSFX", "Jump" }, { "LandSFX", "Land" }, { "LandFromJumpSFX", "Land" },
            { "ButtonSFX", "Button" }, { "NaisOneSFX", "NaisOne" },
            { "GemSFX", "GemPickUp" }, { "MagnetSFX", "MagnetPickUp" }, { "SpeedUpSFX", "SpeedUpPickUp" }, { "SackSFX", "SackPickUp" } };
        for (int i = 0; i < effects.GetLength(0); i++)
        {
            string now = Out(() => Run("send SoundController " + effects[i, 0]));
            Assert.Equal(1, Count(now, "MasterAudio: play " + effects[i, 1] + " at"));
            Assert.Equal(1, Count(now, "MasterAudio: play"));
            // Pick-up sounds are those whose names end in PickUp.
            bool pickUp = effects[i, 1].EndsWith("PickUp");
            Assert.DoesNotContain("NaisOne", Out(() => Run("wait 0.18")));
            Assert.Equal(pickUp ? 1 : 0, Count(Out(() => Run("wait 0.1")), "MasterAudio: play NaisOne"));
        }
    }

    // ---- 17 Save data and profile ----

    [Fact]
    public void Job17_SaveDataAndProfile()
    {
        // 300.5 coins and 3 gems are saved before loading.
        Stored(300.5f, 3);
        LoadGamePlay();
        // A fresh profile starts with the default character.
        Assert.Equal("Bayaw", GameCore.PlayerData.CharacterSelected);
        GameObject[] singletons = { Find("GameCore"), Find("DataHolder"), Find("SoundController") };
        Run("click CharacterSelectButton", "wait 0.8", "click PoeButton", "click CharacterBack", "wait 0.8");
        OpenShop();
        Run("click MagnetBuy", "click UpgradeBack", "wait 0.8");
        Assert.Contains("MusicVolumeValue = 1 (float)", SavedPrefs());   // never set: the first-run volume

        // This is added only in memory, to see whether a reload reads the file again.
        DataHolder.Coin += 2;   // not yet saved
        Engine.LoadScene("GamePlay");   // as Restart and Main menu do
        Run("wait 0.1");
        foreach (GameObject singleton in singletons)
            Assert.Same(singleton, Assert.Single(Engine.AllObjects, go => go.name == singleton.name));
        Assert.Equal(1, DataHolder.MagnetLvl);
        // 300.5 - 300 + 2 = 2.5: the unsaved coins survive, so the reload does not read the prefs
        // again.
        Assert.Equal(2.5f, DataHolder.Coin);
        Assert.Equal(3, DataHolder.Gem);
        Assert.Equal("Poe", GameCore.PlayerData.CharacterSelected);

        // R wipes what is stored, not what the game holds until the shop loads it again.
        Assert.Contains("deleted", Out(() => Run("key R")));
        // No key is left in the file.
        Assert.DoesNotContain(" = ", SavedPrefs());
        Assert.Equal(1, DataHolder.MagnetLvl);
        Assert.Equal("Bayaw", GameCore.PlayerData.CharacterSelected);
        OpenShop();
        // Opening the shop reloads from the now empty prefs: level 0, no coins, the first price.
        Assert.Equal(0, DataHolder.MagnetLvl);
        Assert.Equal("0", Txt("ShopCoins"));
        Assert.Equal("300", Txt("MagnetCost"));
    }

    /// <summary>
    /// Every public static int and float of DataHolder except currentMission and DistanceTraveled
    /// goes through Save and Load under its own name.
    /// </summary>
    [Fact]
    public void DataHolderKeepsEveryFieldUnderItsTypedKey()
    {
        LoadGamePlay();
        List<FieldInfo> fields = typeof(DataHolder).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(f => (f.FieldType == typeof(int) || f.FieldType == typeof(float)) && f.Name != "currentMission" && f.Name != "DistanceTraveled").ToList();
        // The count is fixed at 74, so adding or removing a field fails here.
        Assert.Equal(74, fields.Count);
        for (int i = 0; i < fields.Count; i++)
            fields[i].SetValue(null, fields[i].FieldType == typeof(int) ? (object)(i + 1) : i + 1.5f);
        DataHolder.get.Save();
        string saved = SavedPrefs();
        foreach (FieldInfo f in fields)
        {
            Assert.Contains(" " + f.Name + " = " + Convert.ToString(f.GetValue(null), System.Globalization.CultureInfo.InvariantCulture) +
                (f.FieldType == typeof(int) ? " (int)" : " (float)"), saved);
            // Fields are zeroed so the Load below must bring each value back.
            f.SetValue(null, Convert.ChangeType(0, f.FieldType));
        }
        DataHolder.get.Load();
        for (int i = 0; i < fields.Count; i++)
            Assert.Equal(fields[i].FieldType == typeof(int) ? (object)(i + 1) : i + 1.5f, fields[i].GetValue(null));
        // Coin is a float: read as an int it is not there.
        Assert.Equal(-1, PlayerPrefs.GetInt("Coin", -1));
        // Coin is stored as a float: GetInt with default -1 returns -1, while GetFloat returns the
        // value.
        Assert.Equal(DataHolder.Coin, PlayerPrefs.GetFloat("Coin"));
    }

    [Fact]
    public void ProfileKeepsItsDataAndOnlyAHigherBestScore()
    {
        // Player reads from and writes to PlayerPrefs on its own.
        Player player = new Player();
        Assert.Equal("Bayaw", player.CharacterSelected);
        Assert.Equal(0, player.GetPowerupLevel(PowerupType.Magnet));
        int changed = 0;
        // The event is counted, and only the single character change raises it.
        player.OnCharacterChanged += () => changed++;
        player.Coin = 120;
        player.Gem = 4;
        player.CharacterSelected = "Miriam";
        player.BestScore = 500;
        // A lower best score is ignored, so 500 stays.
        player.BestScore = 300;
        player.BuyPowerUpUpgrade(PowerupType.Magnet, 1);
        player.BuyPowerUpUpgrade(PowerupType.Magnet, 2);
        player.BuyPowerUpUpgrade(PowerupType.Nitro, 4);
        player.AddFinishedMission(3, 2);
        player.AddFinishedMission(3, 2);
        Assert.Equal(1, changed);

        string saved = SavedPrefs();
        Assert.Contains("BestScore = 500 (int)", saved);
        Assert.Contains("CharacterSelected = \"Miriam\" (string)", saved);
        // A new Player reads what the first one saved.
        Player reloaded = new Player();
        Assert.Equal(120, reloaded.Coin);
        Assert.Equal(4, reloaded.Gem);
        Assert.Equal("Miriam", reloaded.CharacterSelected);
        Assert.Equal(500, reloaded.BestScore);
        Assert.Equal(2, reloaded.GetPowerupLevel(PowerupType.Magnet));
        Assert.Equal(4, reloaded.GetPowerupLevel(PowerupType.Nitro));
        Assert.Equal(0, reloaded.GetPowerupLevel(PowerupType.Sack));
        Assert.True(reloaded.IsMissionDataFinished(3, 2));
        Assert.False(reloaded.IsMissionDataFinished(2, 3));
        // A higher best score is saved at once.
        reloaded.BestScore = 501;
        Assert.Equal(501, new Player().BestScore);
    }

    [Fact]
    public void InterstitialOnEveryThirdCrash()
    {
        Stored(0f, 10);
        // The counter starts at 1, as after one earlier crash.
        PlayerPrefs.SetInt("InterstitialCounter", 1);   // one crash in an earlier session
        StartRun();
        for (int crash = 2; crash <= 7; crash++)
        {
            string ads = Out(Crash);
            // The ad comes on crashes 3 and 6, and the saved counter is crash % 3: 2, 0, 1, 2, 0,
            // 1.
            Assert.Equal(crash % 3 == 0 ? 1 : 0, Count(ads, "Ad: interstitial"));
            Assert.Contains("InterstitialCounter = " + crash % 3 + " (int)", SavedPrefs());
            // Gems pay the continue, and 3.2 s waits out the recovery.
            Run("click Continue", "wait 3.2");
        }
        Assert.Equal(2, Count(Log.ToString(), "Ad: "));   // none other: no splash asked for one
    }

    // ---- 18 Ads ----

    [Fact]
    public void Job18_Ads()
    {
        Engine.LoadScene("Splash");
        // The splash leads to GamePlay within 13.5 s and logs one interstitial.
        string ads = Out(() => Run("wait 13.5"));
        Assert.Equal("GamePlay", Engine.ActiveScene);
        Assert.Equal(1, Count(ads, "Ad: interstitial"));
        // The saved flag holds off a second initial ad.
        Assert.Equal("no", PlayerPrefs.GetString("IsOkToShowInitialAd"));

        // No interstitial before Play, one at most after it; no second initial ad on a reload.
        ads = Out(() =>
        {
            Engine.LoadScene("GamePlay");
            // Before Play the request is ignored; after Play, two requests give one ad.
            Run("wait 1.2", "send AdManager ShowInterstitialAd", "click PlayButton", "send AdManager ShowInterstitialAd", "send AdManager ShowInterstitialAd");
        });
        Assert.Equal(1, Count(ads, "Ad: interstitial"));

        // An ad on every third results screen.
        Run("wait 4");
        // Of results screens 1 to 4, only the third shows an ad.
        for (int results = 1; results <= 4; results++)
        {
            Crash();
            ads = Out(() => Run("wait 5"));
            Assert.True(Find("ResultsPanel").activeSelf);
            Assert.Equal(results % 3 == 0 ? 1 : 0, Count(ads, "Ad: interstitial"));
            // Restart begins a new run, with 4.3 s of driving before the next crash.
            Run("click RestartButton", "wait 4.3");
        }
    }

    // ---- 19 Resources ----

    [Fact]
    public void Job19_Resources()
    {
        // The quotes config loads on first use and is then cached.
        EducationalQuotesConfig quotes = EducationalQuotesConfig.instance;
        Assert.Equal(3, quotes.educationalQuotesList.Count);
        Assert.Equal("Learning never exhausts the mind.", quotes.educationalQuotesList[0].Quote);
        Assert.Same(quotes, EducationalQuotesConfig.instance);
        // Unload drops the cache, and the next access loads a new instance with the same three
        // quotes.
        EducationalQuotesConfig.Unload();
        Assert.NotSame(quotes, EducationalQuotesConfig.instance);
        Assert.Equal(3, EducationalQuotesConfig.instance.educationalQuotesList.Count);

        string positions = File.ReadAllText(Path.Combine(Application.dataPath, "Resources", "Positions.txt"));
        // Loading the scene logs the whole positions text.
        Assert.Contains(positions, Out(LoadGamePlay));
    }

    // ---- 20 Recovery blink and looks ----

    [Fact]
    public void Job20_RecoveryBlinkAndLooks()
    {
        const string unlit = "VacuumShaders/Curved World/Unlit/Texture";
        Stored(0f, 5);
        StartRun();
        Renderer body = Get<Renderer>("RendererBlinker");
        Assert.Equal(unlit, body.material.shader.name);
        UnityEngine.Object.Instantiate(body.gameObject);   // a second blinking part: the recovery time still runs once
        Crash();
        Run("click Continue");
        // Faded out and in every 0.3 s: seen every 0.1 s for 4.8 s, alpha goes from near 1 to
        // near 0 or back some 16 times.
        int turns = 0;
        bool faded = false;
        for (int i = 0; i < 48; i++)
        {
            Run("frames 6");
            // Throughout the blink the body uses the transparent variant of its shader.
            Assert.Equal("VacuumShaders/Curved World/Unlit/Transparent/Texture", body.material.shader.name);
            float alpha = body.material.color.a;
            // A turn counts only when alpha drops below 0.1 or rises above 0.9, so values in
            // between do not count.
            if (faded ? alpha > 0.9f : alpha < 0.1f)
            {
                faded = !faded;
                turns++;
            }
        }
        // 4.8 s at 0.3 s per fade gives about 16 turns.
        Assert.InRange(turns, 14, 17);
        // 4.8 + 0.4 = 5.2 s is past the 5 s blink, and the usual shader is back.
        Run("wait 0.4");
        Assert.Equal(unlit, body.material.shader.name);

        // Each enable of a pooled truck picks one of its materials at random.
        GameObject truck = Find("ObjectsPool/Truck");
        HashSet<string> seen = new HashSet<string>();
        for (int i = 0; i < 12; i++)
        {
            // Turning the truck off and on runs its enable each time.
            truck.SetActive(false);
            truck.SetActive(true);
            // The engine appends " (Instance)" to a per-renderer material's name, so it is
            // stripped before comparing.
            seen.Add(truck.GetComponent<Renderer>().material.name.Replace(" (Instance)", ""));
        }
        // Over twelve enables only these materials may show, and at least two of them must appear.
        Assert.Subset(new HashSet<string> { "TruckRed", "TruckBlue", "TruckGreen" }, seen);
        Assert.True(seen.Count > 1);
    }
}
