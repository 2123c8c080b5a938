/*
 * Plays the game through the same commands the example reads and checks the log, the UI objects
 * and the prefs file. Each test gets its own console capture and temp prefs file; the constructor
 * loads the scene against them, and Dispose quits and deletes the file. Timing is checked in 0.02
 * s frames, and each wait rounds up to whole frames, so wait 0.3 is 15 frames and a pair of waits
 * brackets the moment something happens. Save and StartAt write prefs to the file and reload the
 * scene from it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, then the rules the jobs rest on. Each test loads a fresh scene, built
/// by the example's own code, with empty prefs, and plays it with the example's commands.
/// </summary>
public class GameTests : IDisposable
{
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// GetTempFileName creates an empty file, which PlayerPrefs reads as no values.
    /// </summary>
    readonly string prefs = Path.GetTempFileName();

    public GameTests()
    {
        // Debug.Log and the example both write to the console, so every printed line lands here
        // for Count.
        Console.SetOut(output);
        Scene.Load(prefs);
    }

    public void Dispose()
    {
        Engine.Quit();
        File.Delete(prefs);
    }

    static void Play(params string[] commands)
    {
        foreach (string c in commands)
        {
            Program.Run(c);
        }
    }

    static GameObject Find(string name) => GameObject.Find(name);

    static bool Open(string name) => Find(name) != null;

    static string Progress => Find("Progress").GetComponent<Text>().text;

    static string Message => Find("Message").GetComponent<Text>().text;

    static string[] ActiveLevels => Engine.objects.Where(o => o.activeInHierarchy && o.name.StartsWith("Level") && o.transform.parent == null).Select(o => o.name).ToArray();

    /// <summary>
    /// Splitting on \n and trimming also drops a \r; a line counts only when it matches whole, not
    /// as a substring.
    /// </summary>
    int Count(string line) => output.ToString().Split('\n').Count(l => l.Trim() == line);

    string Saved => File.ReadAllText(prefs);

    /// <summary>Saves a pref, then restarts the program.</summary>
    void Save(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
        // Quit clears the scene and Load rereads the file, so the next scene sees the value just
        // saved along with any set before it.
        Engine.Quit();
        Scene.Load(prefs);
    }

    /// <summary>Resumes the saved level index as GameManager.StartCurrentLevel does, and dismisses its dialog.</summary>
    void StartAt(int index)
    {
        Save("currentlevel", index);
        // After StartCurrentLevel, 0.3 s is enough to find the dialog; after a level button the
        // tests wait 0.6 s before dismissing.
        Play("click GameManager StartCurrentLevel", "wait 0.3", "click Dialog OnClickDismiss");
    }

    static void Win(int calls = 20)
    {
        for (int i = 0; i < calls; i++)
        {
            // On Level5 or Level10 each call is one OnUpdateProgress, so 20 calls finish it;
            // elsewhere call i touches Plot i, as Win(100) does for Level2's hundred plots.
            Play(ActiveLevels[0] == "Level5" || ActiveLevels[0] == "Level10" ? "click " + ActiveLevels[0] + " OnUpdateProgress" : "touch Plot" + (i + 1));
        }
    }

    static AudioSource Music => Find("SoundsManager").GetComponent<AudioSource>();

    [Fact]
    public void TitleAsksForTheCrossPromotionEachTimeItOpens()
    {
        Play("wait 0.1");
        Assert.Equal(0, Count("native: ShowCrossPromoInterstitial()"));
        // Five frames in, the music already plays but the title has not yet asked for the cross
        // promotion; that request comes once, on returning from level select.
        Assert.True(Music.isPlaying);
        Play("click TitleUI OnClickPlay", "wait 0.4", "click SelectionUI OnClickBack", "wait 0.4");
        Assert.True(Open("TitleUI"));
        Assert.Equal(1, Count("native: ShowCrossPromoInterstitial()"));
    }

    [Fact]
    public void PlayOpensLevelSelectAfterTheTap()
    {
        Play("click TitleUI OnClickPlay", "wait 0.3");
        Assert.Equal(1, Count("Sound1 plays Tap"));
        Assert.True(Open("TitleUI"));
        // The switch falls between 0.3 s (15 frames) and 0.34 s (17 frames) after the tap.
        Play("wait 0.04");
        Assert.True(Open("SelectionUI"));
        Assert.False(Open("TitleUI"));
    }

    [Fact]
    public void SettingsSaveTheMusicChoiceAcrossARestart()
    {
        // The popup opens between 0.26 s and 0.32 s after the tap, and after Done it closes within
        // the same window.
        Play("click TitleUI OnOpenSettings", "wait 0.26");
        Assert.False(Open("SettingsPopup"));
        Play("wait 0.06", "click SettingsPopup OnDisableSound");
        // Each toggle writes the prefs file at once, not only on Done.
        Assert.Contains("music=0", Saved);
        Assert.False(Music.isPlaying);
        Play("click SettingsPopup OnEnableSound");
        Assert.Contains("music=1", Saved);
        Assert.True(Music.isPlaying);
        Play("click SettingsPopup OnDisableSound", "click SettingsPopup OnDone", "wait 0.26");
        Assert.True(Open("SettingsPopup"));
        Play("wait 0.06");
        Assert.False(Open("SettingsPopup"));

        Engine.Quit();
        Scene.Load(prefs);
        Play("wait 0.1");
        Assert.False(Music.isPlaying);
    }

    [Fact]
    public void MoreGamesAndPrivacyPolicyOpenTheirAddresses()
    {
        // The privacy link opens on the click itself, the store page only after a delay of less
        // than 0.3 s.
        Play("click TitleUI OnClickPrivacyPolicy", "click TitleUI OnClickMore");
        Assert.Equal(1, Count("OpenURL http://studio.example/privacy-policy.html"));
        Play("wait 0.3");
        Assert.Equal(1, Count("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio"));
    }

    [Fact]
    public void LevelButtonsFollowTheSavedLevelAndLockedOnesStartNothing()
    {
        // Not written yet: the Save on the next line writes it together with currentlevel, then
        // restarts.
        PlayerPrefs.SetInt("level1", 2);
        Save("currentlevel", 1);
        Play("click TitleUI OnClickPlay", "wait 0.4");
        UILevel open = Find("LevelButton2").GetComponent<UILevel>();
        Assert.False(open.lockedCover.activeSelf);
        // level1 = 2 shows as two lit stars on LevelButton2, while LevelButton1 shows none.
        Assert.Equal(new[] { "StarOn", "StarOn", "StarOff" }, new[] { open.star1, open.star2, open.star3 }.Select(s => s.sprite.name));
        UILevel first = Find("LevelButton1").GetComponent<UILevel>();
        Assert.Equal(new[] { "StarOff", "StarOff", "StarOff" }, new[] { first.star1, first.star2, first.star3 }.Select(s => s.sprite.name));
        // Button 3 is past the saved level, so its cover shows and its stars are not found.
        Assert.True(Open("LevelButton3/Locked"));
        Assert.False(Open("LevelButton3/Star1"));

        Play("click LevelButton3 OnSelectLevel", "wait 0.4");
        Assert.Equal("Btn_tap", Find("LevelButton3").GetComponent<Animator>().state);
        // The second tap sound is the locked button's, after the first from OnClickPlay; no level
        // starts.
        Assert.Equal(2, Count("Sound1 plays Tap"));
        Assert.Empty(ActiveLevels);
        Play("click LevelButton2 OnSelectLevel", "wait 0.3");
        Assert.Equal(new[] { "Level2" }, ActiveLevels);
    }

    [Fact]
    public void LevelStartShowsItsDialogThenTheActions()
    {
        Play("click TitleUI OnClickPlay", "wait 0.4", "click LevelButton1 OnSelectLevel", "wait 0.3");
        // At 0.3 s the level is active and the HUD camera is off, but the gameplay panel is not
        // open until 0.6 s.
        Assert.False(Open("HUDCamera"));
        Assert.Equal(new[] { "Level1" }, ActiveLevels);
        Assert.False(Open("GameplayUI"));
        Play("wait 0.3");
        Assert.Equal("0%", Progress);
        Assert.False(Open("ActionsPanel"));
        Assert.Equal("Plough the field: walk over every patch.", Message);
        Play("click Dialog OnClickDismiss");
        Assert.False(Open("Dialog"));
        Assert.True(Open("ActionsPanel"));

        // StartCurrentLevel resumes the saved level.
        Save("currentlevel", 3);
        Play("click GameManager StartCurrentLevel", "wait 0.3");
        Assert.Equal(new[] { "Level4" }, ActiveLevels);
        Assert.Equal("Spray the crop: walk to each target.", Message);
    }

    [Fact]
    public void PloughingCountsEachPatchOnce()
    {
        StartAt(0);
        // The repeated touch on Patch1 adds nothing: two patches give 2%.
        Play("touch Patch1", "touch Patch1", "touch Patch2");
        Assert.Equal("2%", Progress);
        Assert.True(Find("Patch1").GetComponent<Renderer>().enabled);
        Assert.False(Find("Patch3").GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void PlantingShowsEachPlotsPlantOnce()
    {
        StartAt(1);
        Assert.False(Open("Plot1/Plant(Clone)"));
        Play("touch Plot1", "touch Plot1");
        Assert.True(Open("Plot1/Plant(Clone)"));
        Assert.Equal("1%", Progress);
    }

    [Fact]
    public void PickingGivesNineteenPointsThatReportEightSecondsLater()
    {
        StartAt(2);
        // By 0.7 s the picking points exist, one for each placed plant from Plot1 to Plot19.
        Play("wait 0.7");
        Assert.Equal(19, UnityEngine.Object.FindObjectsOfType<PickingAction>().Length);
        Assert.False(Open("Plot20/Plant(Clone)"));
        Play("touch Plot1/Plant(Clone)/PickingPoint");
        Assert.Equal("PLANTING", Find("Level3/Farmer").GetComponent<Animator>().state);
        Assert.False(Open("Plot1/Plant(Clone)/PickingPoint"));
        // The report comes exactly 8 s after the touch: after 395 frames it is still 0%, and the
        // 400th frame gives 10%. The engine's 1e-4 tolerance lets a due time equal to the frame
        // time count.
        Play("wait 7.9");
        Assert.Equal("0%", Progress);
        Play("wait 0.1");
        Assert.Equal("10%", Progress);
    }

    [Fact]
    public void SprayingCountsEachTargetOnceAndHidesPlantsPastTheNineteenth()
    {
        StartAt(3);
        // Two distinct targets give 10%, so each of the twenty is worth 5%.
        Play("touch Target1", "touch Target1", "touch Target2");
        Assert.Equal("10%", Progress);
        Play("wait 0.7");
        Assert.True(Open("Plot19/Plant(Clone)"));
        Assert.False(Open("Plot20/Plant(Clone)"));
    }

    [Fact]
    public void Level5AddsFivePerCall()
    {
        StartAt(4);
        Play("click Level5 OnUpdateProgress");
        Assert.Equal("5%", Progress);
    }

    [Fact]
    public void CompletionHappensOnceAndUnlocksTheNextLevel()
    {
        StartAt(4);
        // 21 calls: the one past 100% must change nothing.
        Win(21);
        Assert.Equal("100%", Progress);
        Assert.True(Open("HUDCamera"));
        Assert.False(Open("Level5/Farmer"));
        // The interstitial comes about 1 s after the win: not by 0.98 s (49 frames), but by 1.02 s
        // (51).
        Play("wait 0.98");
        Assert.Equal(0, Count("native: ShowInterstitialAd()"));
        Play("wait 0.04");
        Assert.Equal(1, Count("native: ShowInterstitialAd()"));
        Assert.False(Open("LevelCompleteUI"));
        Play("wait 0.5");
        Assert.True(Open("LevelCompleteUI"));
        Assert.Equal(1, Count("Sound1 plays Success"));
        Assert.Contains("currentlevel=5", Saved);

        Play("click Level5 OnUpdateProgress", "wait 2");
        Assert.Equal(1, Count("native: ShowInterstitialAd()"));

        // Winning an earlier level again keeps the higher unlock.
        Save("currentlevel", 8);
        Play("click TitleUI OnClickPlay", "wait 0.4", "click LevelButton5 OnSelectLevel", "wait 0.6", "click Dialog OnClickDismiss");
        Win();
        Play("wait 1.5");
        Assert.True(Open("LevelCompleteUI"));
        Assert.Contains("currentlevel=8", Saved);
    }

    [Fact]
    public void CompletionScreenGoesHomeOrOnToTheNextLevel()
    {
        StartAt(4);
        Win();
        Play("wait 1.5", "click LevelCompleteUI OnClickHome", "wait 0.3");
        Assert.True(Open("SelectionUI"));
        Play("click LevelButton5 OnSelectLevel", "wait 0.6", "click Dialog OnClickDismiss");
        Win();
        Play("wait 1.5", "click LevelCompleteUI OnClickContinue", "wait 0.3");
        Assert.Equal(new[] { "Level6" }, ActiveLevels);
        Assert.Equal("0%", Progress);
    }

    [Fact]
    public void RestartReplaysTheLevelJustWon()
    {
        StartAt(1);
        // Win(100) touches all hundred plots; after Restart the same level starts again with no
        // plants and counts from zero.
        Win(100);
        Play("wait 1.5", "click LevelCompleteUI OnClickRestart", "wait 0.3");
        Assert.Equal(new[] { "Level2" }, ActiveLevels);
        Assert.False(Open("Plot1/Plant(Clone)"));
        Play("touch Plot1");
        Assert.Equal("1%", Progress);
    }

    [Fact]
    public void RepeatedLevelsTakeHalfSteps()
    {
        StartAt(5);
        Play("touch Patch1", "touch Patch2", "touch Patch3");
        // Three half steps of 0.5% show as 1%, as do two of Level7's plots; one Level8 point gives
        // 5%, half of Level3's 10%.
        Assert.Equal("1%", Progress);

        StartAt(6);
        Assert.False(Open("Plot1/Plant(Clone)"));
        Play("touch Plot1", "touch Plot2");
        Assert.Equal("1%", Progress);

        StartAt(7);
        Play("wait 0.7", "touch Plot1/Plant(Clone)/PickingPoint", "wait 8");
        Assert.Equal("5%", Progress);
    }

    [Fact]
    public void CompletionPastTheLastLevelWrapsToTheFirstWithoutSaving()
    {
        StartAt(9);
        Win();
        Play("wait 1.5");
        // Index 9 is the last: completion wraps the current level to 0 while the file keeps 9.
        Assert.Equal(0, GameManager.getInstance.currentLevel);
        Assert.Contains("currentlevel=9", Saved);
    }

    [Fact]
    public void AdMediationReachesTheNativeLibraryAndBack()
    {
        int completed = 0, failed = 0;
        // These events are static and outlive Quit and Reset, so the handlers are removed inside
        // the test.
        AdsManager.RewardedVideoResult onCompleted = () => completed++, onFailed = () => failed++;
        AdsManager.OnRewardedVideoCompleted += onCompleted;
        AdsManager.OnRewardedVideoFailed += onFailed;
        Play("wait 0.1", "click NativeMediation ShowRewardedVideo", "click NativeMediation ShowNativeToast hello",
            "click NativeMediation OnCompleteRewardedVideo done", "click NativeMediation OnFailedRewardedVideo none",
            "pause true", "focus false", "key Escape");
        AdsManager.OnRewardedVideoCompleted -= onCompleted;
        AdsManager.OnRewardedVideoFailed -= onFailed;
        // Quitting here puts the quit-time native calls in the log; the Quit in Dispose then finds
        // an empty scene and adds nothing.
        Engine.Quit();

        string log = output.ToString();
        Assert.Contains("native: new ellatec.com.nativeadmobmediation.MediationNativeManager()", log);
        Assert.Contains("native: InitializeMobileAdsSDK(test-app-id, test-interstitial-unit, test-rewarded-unit, test-device, test-chartboost-app, test-chartboost-signature)", log);
        Assert.Contains("native: SetUnityFramework(stand-in)", log);
        foreach (string call in new[] { "ShowRewardedVideo()", "ShowToast(hello)", "onPause()", "onResume()", "onBackPressed()" })
        {
            Assert.Equal(1, Count("native: " + call));
        }
        Assert.Equal((1, 1), (completed, failed));
        Assert.True(log.IndexOf("native: onDestroy()") < log.IndexOf("native: onStop()"));
    }

    [Fact]
    public void SpraysTargetsSpinAndPickingPointsFaceTheCamera()
    {
        StartAt(3);
        Transform target = Find("Target1").transform;
        float before = target.rotation.eulerAngles.y;
        Play("wait 1");
        // At 90 degrees a second, one second of 50 frames turns the target 90 degrees about y,
        // compared to one decimal and wrapped at 360.
        Assert.Equal((before + 90) % 360, target.rotation.eulerAngles.y, 1);

        StartAt(2);
        Play("wait 0.8");
        Vector3 facing = Find("Plot1/Plant(Clone)/PickingPoint").transform.rotation.eulerAngles;
        // 315 about x and 180 about y is a forward tilted 45 degrees up toward -z, the direction
        // from the origin to the main camera at (0, 10, -10).
        Assert.Equal((315f, 180f), (facing.x, facing.y));
    }

    [Fact]
    public void SoundsTakeTheFirstIdleSourceAndDropWhenAllAreBusy()
    {
        // Four taps at the same instant: Sound1 to Sound3 take one each, and the fourth is
        // dropped.
        Play("click TitleUI OnClickPlay", "click TitleUI OnClickPlay", "click TitleUI OnClickPlay", "click TitleUI OnClickPlay");
        Assert.Equal(new[] { 1, 1, 1 }, new[] { 1, 2, 3 }.Select(i => Count("Sound" + i + " plays Tap")));
        // A wait of 0.25 s rounds up to 13 frames, or 0.26 s, which is past Tap's 0.2 s, so Sound1
        // is idle again and takes the next tap.
        Play("wait 0.25", "click TitleUI OnClickPlay");
        Assert.Equal(2, Count("Sound1 plays Tap"));
    }
}
