/*
 * Each test starts the game as the README's start does, from a fresh PLAYERPREFS_FILE (or what an
 * earlier session saved in it) and fresh static state, and drives the start's own scene with its
 * typed commands, as a player would.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using com.adjust.sdk;
using Example;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share the process-wide console writer and the static game state, and the assembly
/// attribute above makes them run one at a time. Each test builds a session with Saved and Launch,
/// drives it with Do, and asserts on the text each call returns and on the values PlayerPrefs holds
/// afterwards.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own prefs file name, and
    /// no test can read another test's saves.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
    /// <summary>
    /// Launch and Do record this writer's length before they run and return only the text written
    /// after that point, so assertions see only their own call's output.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// Launch sets this field, so Do, PlayStory and the helpers built on them fail with a null
    /// reference if a test calls them before any Launch.
    /// </summary>
    ConsolePlayer player;

    public GameTests()
    {
        // Every test's constructor redirects the console again, so output from any earlier test
        // never lands in this writer.
        Console.SetOut(output);
    }

    /// <summary>
    /// Fresh static state in the game and the stand-ins, as in a new process: each static field is
    /// cleared and its type's initializer run again (called directly, as reflection runs it only once).
    /// </summary>
    unsafe void Reset()
    {
        // The variable is set before any static initializer is rerun, so code that reads it
        // afterwards resolves this test's file.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        // Types are taken from the assemblies of GameController and Scene. Open generic types are
        // skipped because their static fields cannot be read or set without type arguments.
        foreach (Type type in new[] { typeof(GameController), typeof(Scene) }.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters))
        {
            // Constants have no storage to clear, and read-only statics are left for the rerun
            // initializer below to assign.
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
            {
                // Value-type fields get their zeroed default from Activator.CreateInstance, and
                // reference fields become null. This happens before the type's initializer runs,
                // so the initializer sees cleared state.
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
            // Types without a static constructor keep only the cleared values.
            if (type.TypeInitializer != null)
            {
                ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
            }
        }
    }

    /// <summary>What an earlier session saved, in name and value pairs.</summary>
    void Saved(params object[] pairs)
    {
        // Reset runs first, so the pairs are written to this test's fresh file and not into any
        // in-memory state left by an earlier test.
        Reset();
        // Pairs are read two at a time, with the name at the even index and the value after it. An
        // odd-length list indexes past the end and throws.
        for (int i = 0; i < pairs.Length; i += 2)
        {
            // Int values are stored as ints, and every other value is cast to string. Positions
            // such as "800" are passed as strings on purpose, so they are stored as strings.
            if (pairs[i + 1] is int value)
            {
                PlayerPrefs.SetInt((string)pairs[i], value);
            }
            else
            {
                PlayerPrefs.SetString((string)pairs[i], (string)pairs[i + 1]);
            }
        }
        // Saving writes the pairs to the file, so they outlive the Reset that Launch runs next and
        // are read back as an earlier session's data.
        PlayerPrefs.Save();
    }

    /// <summary>Starts the program; returns what it wrote and the screen.</summary>
    string Launch(bool splash = true)
    {
        int start = output.GetStringBuilder().Length;
        // Only the prefs file survives this reset. In the first test, the second Launch therefore
        // sees only what the first session saved.
        Reset();
        player = new ConsolePlayer();
        // Passing splash: false leaves the splash unfinished, so a test can act before it ends.
        if (splash)
        {
            player.RunSplash();
        }
        // The screen is written after everything else, so the returned text always ends with the
        // current screen.
        output.WriteLine(player.Screen());
        return output.ToString().Substring(start);
    }

    /// <summary>Runs the commands; returns what they wrote and the screen after them.</summary>
    string Do(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            player.Do(command);
        }
        output.WriteLine(player.Screen());
        return output.ToString().Substring(start);
    }

    /// <summary>Reads each line of the open story to its end and taps next after it.</summary>
    string PlayStory()
    {
        // The loop makes one pass per line of the open story entry, indexed by
        // GameCommon.storyNumber. Each pass waits 3 seconds for the line and then taps next.
        for (int line = StoryText.storyEnglishTexts[GameCommon.storyNumber].Length; line > 0; line--)
        {
            Do("wait 3", "next");
        }
        return Do("wait 4");
    }

    /// <summary>A run saved with the second road one step before it wraps: the next tap shows the reward box.</summary>
    string ShowRewardBox(int taps = 100)
    {
        // StoryNumber 2 skips the prologue, and the position values set the roads and poles.
        // Callers pass 119 or 740 taps to line up the next tap with other thresholds.
        Saved("TotalTap_12", taps, "StoryNumber_12", 2, "BackgroundPoint_12", "800", "BackgroundObjectPoint_12", "800",
            "Road1Point_12", "0", "Road2Point_12", "-1095", "Pole1Point_12", "-550", "Pole2Point_12", "550");
        Launch();
        // The single tap triggers the box, and the 0.1-second wait gives it time to appear.
        return Do("title", "tap", "wait 0.1");
    }

    string StartBonus(int taps = 100)
    {
        ShowRewardBox(taps);
        // The reward button reaches nothing until a second has passed (see the reward video test).
        // Close ends the video, and the 0.2-second wait lets the bonus begin.
        return Do("wait 1", "reward", "close", "wait 0.2");
    }

    /// <summary>A run saved after the prologue, past the title.</summary>
    string PastThePrologue(int taps = 100)
    {
        // StoryNumber 2 skips the prologue's fade-in, so the first Do after the title already
        // takes counted taps.
        Saved("TotalTap_12", taps, "StoryNumber_12", 2);
        Launch();
        return Do("title");
    }

    string ShowChoice(int coins)
    {
        // The tap takes 59,999 to 60,000, which is a multiple of both 750 and 3,000. The close in
        // the next line dismisses the interstitial shown at 750-tap steps, and the stage change
        // follows.
        Saved("TotalTap_12", 59999, "StoryNumber_12", 6, "StoryRound_12", 19, "BackgroundSpriteIndex_12", 2, "Coin_12", coins);
        Launch();
        Do("title", "tap", "close", "wait 3");
        PlayStory();
        return Do("wait 3");
    }

    // 1
    [Fact]
    public void SecondLaunchRestoresTheFirstAndTracksPlayTimeOnce()
    {
        // The first session plays through the prologue, takes 40 taps and bursts a balloon, then
        // records what was saved for the second launch to compare against.
        Launch();
        Do("title", "wait 4");
        PlayStory();
        Do("wait 3", "tap 40", "balloon");
        int coins = PlayerPrefs.GetInt("Coin_12");
        string best = PlayerPrefs.GetString("FlyBestTimeText_12");
        string x = PlayerPrefs.GetString("BackgroundPoint_12");
        int comment = PlayerPrefs.GetInt("PlayComment_12");
        Assert.NotEqual(0, coins);

        // The second Launch resets every static, so everything this screen shows must come from
        // the prefs file.
        string second = Launch();
        Assert.Contains("Adjust: YOUR_ADJUST_PLAY_SECOND_TOKEN", second);
        Assert.Contains("taps 40  coins " + coins + "  story 第1章 丘をこえて  [title]", second);
        Assert.Contains("best " + best, second);
        Assert.Contains("stage Stage0 at " + x + ", object StageObject0", second);
        // The saved comment index selects which line is shown after the next 20 taps.
        Assert.Contains("comment: " + StoryText.playCommentTexts[comment], Do("title", "tap 20", "wait 1"));
        // A third launch tracks no second-play event, so the event is tracked only once.
        Assert.DoesNotContain("PLAY_SECOND", Launch());
    }

    [Fact]
    public void FirstRunWithNothingSavedStartsAtTheTitle()
    {
        string screen = Launch();
        Assert.Contains("taps 0  coins 0  story プロローグ 走り出す朝  [title]", screen);
        Assert.Contains("pose RightStand  fly   best 00:00:00", screen);
        Assert.Contains("stage Stage0 at 800, object StageObject0", screen);
        Assert.DoesNotContain("PLAY_SECOND", screen);
    }

    // 2
    [Fact]
    public void TitleTapOnAFirstRunFadesInThePrologue()
    {
        Launch();
        string screen = Do("title");
        Assert.DoesNotContain("[title]", screen);
        Assert.Contains("story fade", screen);
        Assert.Contains("story: ソラ: The wind is calling me.", Do("wait 6"));
    }

    [Fact]
    public void TitleTapBeforeTheSplashHasFinishedIsRefused()
    {
        // Without the splash, the title tap leaves the title showing. After a one-second wait the
        // same tap is accepted.
        Launch(splash: false);
        Assert.Contains("[title]", Do("title"));
        Assert.DoesNotContain("[title]", Do("wait 1", "title"));
    }

    // 3
    [Fact]
    public void TapsRunTheCharacterAndAreSaved()
    {
        // The taps go from 1,100 to 1,105 and the count is shown with a digit separator. The
        // background moves from 800 to 797.5, which is 0.5 per tap.
        PastThePrologue(1100);
        string screen = Do("tap 5");
        Assert.Contains("taps 1,105", screen);
        Assert.Contains("meter 0.20  gauge 0.09  pose RightWalk", screen);
        Assert.Contains("stage Stage0 at 797.5", screen);
        Assert.Equal(1105, PlayerPrefs.GetInt("TotalTap_12"));
        Assert.Equal("797.5", PlayerPrefs.GetString("BackgroundPoint_12"));
    }

    [Fact]
    public void MeterWalksRunsAndFliesAtItsThresholdsAndIdlesIntoSleep()
    {
        PastThePrologue();
        // The meter rises by 0.04 per tap: 5 taps give 0.20 and 12 taps give 0.48.
        Assert.Contains("meter 0.48  gauge 0.01  pose RightWalk", Do("tap 12"));
        Assert.Contains("pose RightWalk", Do("tap 7"));
        Assert.Contains("pose RightRun", Do("wait 0.3"));
        // Ten more taps push the meter past the fly threshold. The best fly time is saved while
        // the character flies.
        string fly = Do("tap 10", "wait 0.5");
        Assert.Contains("pose RightFly  fly 00:00:", fly);
        Assert.NotEqual("00:00:00", PlayerPrefs.GetString("FlyBestTimeText_12"));
        // Idle waits of 7, then 8, then 12 seconds step the pose through stand, sit and sleep.
        Assert.Contains("pose RightStand", Do("wait 7"));
        Assert.Contains("pose RightSit", Do("wait 8"));
        Assert.Contains("pose RightSleep", Do("wait 12"));
    }

    // 4
    [Fact]
    public void EveryThreeThousandTapsTheStageFadesToTheNext()
    {
        // The single tap takes 2,999 to 3,000, which starts the stage fade.
        PastThePrologue(2999);
        Assert.Contains("stage fade", Do("tap", "wait 1"));
        // The trailing newline pins the object name, so a longer name such as StageObject10 would
        // not match.
        Assert.Contains("stage Stage1 at 800, object StageObject1\n", Do("wait 3"));
        Assert.Equal(1, PlayerPrefs.GetInt("BackgroundSpriteIndex_12"));
        Assert.Equal(1, PlayerPrefs.GetInt("StoryRound_12"));
    }

    [Fact]
    public void StageIndexStopsAtThreeAndZeroAndGoesBackScrollingLeft()
    {
        // Each case saves a stage index and a scroll direction. Index 3 with direction 0 stays at
        // 3, index 0 with direction 1 stays at 0, and index 2 with direction 1 steps back to 1 at
        // -800.
        foreach ((int index, int direction, string after) in new[] { (3, 0, "Stage3"), (0, 1, "Stage0"), (2, 1, "Stage1 at -800") })
        {
            Saved("TotalTap_12", 2999, "StoryNumber_12", 2, "BackgroundSpriteIndex_12", index, "ScrollDirection_12", direction);
            Launch();
            Assert.Contains("stage " + after, Do("title", "tap", "wait 4"));
        }
    }

    // 5
    [Fact]
    public void StoryChapterPlaysLineByLineAndMovesToTheNext()
    {
        // Ten taps take 11,990 to 12,000, which is four times 3,000 and opens the next chapter.
        Saved("TotalTap_12", 11990, "StoryNumber_12", 2, "StoryRound_12", 3, "BackgroundSpriteIndex_12", 3);
        Launch();
        string screen = Do("title", "tap 10", "wait 2.5");
        Assert.Contains("taps 12,000", screen);
        Assert.Contains("story: ソラ: The h", screen);
        // While the line is still being typed, next is not offered.
        Assert.DoesNotContain("[next]", screen);
        Assert.Contains("story: トリ: Where are you running to? / どこへ走っていくの？  [next]", Do("close", "wait 1", "next", "wait 3"));
        screen = Do("next", "wait 3", "next", "wait 6", "tap");
        Assert.Contains("story 第2章 風船の町", screen);
        Assert.DoesNotContain("story: ", screen);
        Assert.Contains("object StageObject4", screen);
        Assert.Contains("gauge 1.00  pose LeftWalk", screen);
        Assert.Equal(3, PlayerPrefs.GetInt("StoryNumber_12"));
        Assert.Equal(4, PlayerPrefs.GetInt("StoryRound_12"));
    }

    [Fact]
    public void TapsDuringAFadeAreNotCounted()
    {
        Launch();
        // Taps made while the prologue fades in are not counted, so the count stays at 0.
        Assert.Contains("taps 0", Do("title", "tap 10"));
    }

    [Fact]
    public void NextBeforeBothLinesAreShownIsRefused()
    {
        Launch();
        // Next at 3.5 seconds comes before both lines are shown, so it is refused and both lines
        // stay on screen.
        string screen = Do("title", "wait 3.5", "next", "wait 3");
        Assert.Contains("story: ソラ: The wind is calling me. I will run today.", screen);
    }

    // 6
    [Fact]
    public void ChosenEndingPlaysAndTheFinishStartsAgain()
    {
        // Choice 5 costs 10,000 coins, so 12,000 leaves 2,000.
        Assert.Contains("choice: select 1 to 7", ShowChoice(12000));
        string screen = Do("select 5", "wait 4");
        Assert.Contains("story: 旅人: Your", screen);
        Assert.Equal(2000, PlayerPrefs.GetInt("Coin_12"));
        Assert.Contains("[fin]", PlayStory());
        screen = Do("fin", "wait 4");
        Assert.Equal("YOUR_ADJUST_PLAY_ENDING_TOKEN", Adjust.trackedEvents.Last().eventToken);
        Assert.Contains("story: ソラ: Here", screen);
        Assert.Contains(" at 800, object StageObject0", screen);
        // After fin, the round, stage index and story number are back at their starting values.
        Assert.Equal((0, 0, 1), (GameCommon.storyRound, GameCommon.backgroundSpriteIndex, GameCommon.storyNumber));
    }

    [Fact]
    public void ChoiceFiveWithoutTenThousandCoinsIsRefused()
    {
        // With 9,999 coins, one short of the cost, choice 5 is refused and no coins are taken.
        // Choice 1 is still accepted.
        ShowChoice(9999);
        Assert.Contains("choice: select 1 to 7", Do("select 5", "wait 4"));
        Assert.Equal(9999, GameCommon.coin);
        Assert.Contains("story: ソラ: I ran", Do("select 1", "wait 4"));
    }

    // 7
    [Fact]
    public void TappedBalloonBurstsPaysAndGoes()
    {
        PastThePrologue();
        // Exactly one balloon exists just after the title, so Single does not throw.
        BalloonScript balloon = UnityEngine.Object.FindObjectsOfType<BalloonScript>().Single();
        // The expected payout follows the name's prefix: green pays 10, purple pays 100, and any
        // other colour pays 1.
        int coins = balloon.gameObject.name.StartsWith("BalloonGreen") ? 10 : balloon.gameObject.name.StartsWith("BalloonPurple") ? 100 : 1;
        string screen = Do("balloon");
        Assert.Contains("coins " + coins, screen);
        Assert.Contains(" burst", screen);
        Assert.Equal(coins, PlayerPrefs.GetInt("Coin_12"));
        // The burst balloon is gone within 2 seconds, and a new one appears within 30.
        Assert.DoesNotContain("balloons:", Do("wait 2"));
        Assert.Contains("balloons:", Do("wait 30"));
    }

    [Fact]
    public void EachBalloonColourPaysItsCoins()
    {
        PastThePrologue();
        var paid = new System.Collections.Generic.Dictionary<string, int>();
        // Each round taps the last balloon, waits 30 seconds for another one, and records the coin
        // difference under that balloon's name. The loop stops once five names are seen or after
        // 200 rounds.
        for (int i = 0; i < 200 && paid.Count < 5; i++)
        {
            BalloonScript balloon = UnityEngine.Object.FindObjectsOfType<BalloonScript>().Last();
            int before = GameCommon.coin;
            Do("balloon " + UnityEngine.Object.FindObjectsOfType<BalloonScript>().Length, "wait 30");
            paid[balloon.gameObject.name] = GameCommon.coin - before;
        }
        // Sorting by name makes the comparison independent of the order in which colours appeared.
        Assert.Equal(new[] { ("BalloonBlue(Clone)", 1), ("BalloonGreen(Clone)", 10), ("BalloonPurple(Clone)", 100), ("BalloonRed(Clone)", 1), ("BalloonYellow(Clone)", 1) },
            paid.OrderBy(p => p.Key).Select(p => (p.Key, p.Value)));
    }

    [Fact]
    public void BurstBalloonTappedAgainPaysNothing()
    {
        PastThePrologue();
        Do("balloon");
        int coins = GameCommon.coin;
        // A second tap on the same burst balloon leaves the coin count unchanged.
        Do("balloon");
        Assert.Equal(coins, GameCommon.coin);
    }

    // 8
    [Fact]
    public void CommentLineIsTypedEveryThirtyTaps()
    {
        Saved("TotalTap_12", 25, "StoryNumber_12", 2, "PlayComment_12", 3);
        Launch();
        Assert.Contains("comment: \n", Do("title", "tap 4"));
        Assert.DoesNotContain("comment: 風船を見つけたらタップしてね。", Do("tap"));
        Assert.Contains("comment: 風船を見つけたらタップしてね。", Do("wait 1"));
        Assert.Equal(4, PlayerPrefs.GetInt("PlayComment_12"));
    }

    // 9
    [Fact]
    public void RewardVideoWatchedToItsEndStartsTheBonus()
    {
        // The tap takes the saved 119 to 120.
        Assert.Contains("reward box: watch (wait), exit (wait)", ShowRewardBox(119));
        Assert.Contains("the touch on WatchButton reached nothing", Do("reward"));
        Assert.Contains("on screen: RewardBasedVideoAd", Do("wait 1", "reward"));
        string screen = Do("close", "wait 0.2");
        Assert.Contains("Adjust: YOUR_ADJUST_REWARD_TOKEN 1 JPY", screen);
        Assert.Contains("  bonus", screen);
        Assert.DoesNotContain("reward box", screen);
        // After the video closes, another video is loaded for the next box.
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
        // By 16 seconds the bonus has ended.
        screen = Do("wait 16");
        Assert.DoesNotContain("bonus", screen);
        Assert.Contains("comment: いい調子！", screen);
    }

    [Fact]
    public void RewardVideoClosedBeforeItsEndGivesNoBonus()
    {
        ShowRewardBox();
        string screen = Do("wait 1", "box", "skip", "wait 0.2");
        Assert.DoesNotContain("REWARD_TOKEN", screen);
        Assert.DoesNotContain("bonus", screen);
        Assert.DoesNotContain("reward box", screen);
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
    }

    [Fact]
    public void RewardBoxShowsOnlyWithALoadedVideo()
    {
        ShowRewardBox();
        Assert.DoesNotContain("reward box", Do("wait 1", "offline", "exit", "wait 0.2"));
    }

    // 10
    [Fact]
    public void HoldingDuringTheBonusTapsEveryFrameAndSuperFlies()
    {
        // StartBonus leaves 101 taps. After a one-second hold the count reads 162, so 61 taps were
        // counted during the hold.
        StartBonus();
        string screen = Do("hold 1");
        Assert.Contains("taps 162", screen);
        Assert.Contains("meter 1.00", screen);
        Assert.Contains("pose RightSuperFly", screen);
        Assert.Contains("comment: 15秒くらい長押しできるよ！", screen);
    }

    // 11
    [Fact]
    public void InterstitialShowsEverySevenHundredFiftyTaps()
    {
        // The tap count crosses 750 within the 20 taps. The screen reads 750 because taps made
        // while the interstitial is on screen are not counted.
        Saved("TotalTap_12", 740, "StoryNumber_12", 2);
        string screen = Launch();
        Assert.DoesNotContain("on screen:", screen);
        screen = Do("title", "tap 20");
        Assert.Contains("Adjust: YOUR_ADJUST_INTERSTITIAL_TOKEN 0.5 JPY", screen);
        Assert.Contains("taps 750", screen);
        Assert.Contains("on screen: InterstitialAd ca-app-pub-3940256099942544/1033173712", screen);
        Assert.DoesNotContain("on screen:", Do("close", "wait 0.2"));
        Assert.False(Assert.Single(UnityEngine.Object.FindObjectsOfType<GoogleAdmobInterstitial>()).GetInterstitialStatus("Close"));
    }

    [Fact]
    public void InterstitialIsSkippedDuringTheBonus()
    {
        // The box appears at 741 taps. All 20 taps are then counted, reaching 761, and no
        // interstitial appears on the way past 750.
        StartBonus(740);
        string screen = Do("tap 20");
        Assert.Contains("taps 761", screen);
        Assert.DoesNotContain("INTERSTITIAL", screen);
    }

    [Fact]
    public void AdsWhileOfflineShowNothing()
    {
        // While offline, the reward button shows nothing. The taps then pass 750 to reach 761 with
        // no ad and no tracked event.
        ShowRewardBox(740);
        string screen = Do("wait 1", "offline", "reward", "tap 20");
        Assert.Contains("taps 761", screen);
        Assert.DoesNotContain("on screen:", screen);
        Assert.DoesNotContain("Adjust:", screen);
    }

    // 12
    [Fact]
    public void BannerShowsAtTheBottomAtLaunch()
    {
        Assert.Contains("banner BannerView ca-app-pub-3940256099942544/6300978111 Banner at Bottom", Launch());
        Assert.Equal("YOUR_ADMOB_APP_ID_ANDROID", MobileAds.appId);
    }

    // 13
    [Fact]
    public void MusicPausesWhileAnAdIsOnScreen()
    {
        // One tap takes 749 to 750, which shows the interstitial and pauses the music until it
        // closes.
        PastThePrologue(749);
        Assert.Contains("music paused", Do("tap"));
        Assert.Contains("music playing", Do("close", "wait 0.1"));
    }

    // 14
    [Fact]
    public void GameCenterAuthenticatesAtLaunchAndHoldsTheSavedTaps()
    {
        Saved("TotalTap_12", 100, "StoryNumber_12", 2);
        Assert.Contains("Authenticated, checking achievements", Launch());
        // The leaderboard button reaches nothing, so the test calls ShowGameCenter directly. The
        // reported score is 100 saved taps plus 3 taps.
        Assert.Contains("the touch on LeaderboardButton reached nothing", Do("title", "tap 3", "leaderboard"));
        player.gameCenter.ShowGameCenter();
        Assert.Contains("Leaderboard: YOUR_GAMECENTER_LEADERBOARD_ID 103", output.ToString());
        Assert.Equal("YOUR_ADJUST_OPEN_GAMECENTER_TOKEN", Adjust.trackedEvents.Last().eventToken);
    }

    // 15
    [Fact]
    public void HelpersVibrateCountDigitsAndDelay()
    {
        Launch();
        Vibration.Vibrate(100);
        Assert.Contains("Handheld: the device vibrated", output.ToString());
        // Digit counts decimal digits, giving 1 for 0 as well as for 9.
        Assert.Equal(new[] { 1, 1, 3, 4 }, new[] { 0, 9, 999, 1000 }.Select(Utiles.Digit));
        bool done = false;
        player.gameController.StartCoroutine(Utiles.DelayMethod(1f, () => done = true));
        // A one-second delay has not fired at 0.9 seconds and has fired by 1.1 seconds.
        Do("wait 0.9");
        Assert.False(done);
        Do("wait 0.2");
        Assert.True(done);
    }
}
