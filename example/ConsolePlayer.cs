/*
 * The host's part, in place of the engine's scene file and touch input: builds the scene in code as
 * the scripts' fields imply (private fields are set by reflection, as the engine's serializer would),
 * with blank placeholder sprites, and routes each typed command, one touch, to what the scene's
 * button calls, only while that button's object is active, its Button interactable and no ad covers
 * the screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Keeps references to the objects built in its constructor so that Do can tell whether a touch
    /// would land and Screen can read the state back. The constructor calls Scene.Load, so it must
    /// finish before RunSplash, Do or Screen run frames.
    /// </summary>
    public class ConsolePlayer
    {
        public readonly GameController gameController;
        public readonly StoryScript story;
        public readonly GameCenterController gameCenter;
        /// <summary>
        /// The scripts get these objects through Add. This class keeps its own copies only for
        /// Touch, GameAreaFree and Screen to read.
        /// </summary>
        readonly GameObject title, storyWindow, choiceWindow, finish, nextMarker, rewardBox;
        readonly Button watchButton, exitButton, leaderboardButton;
        readonly Text taps, coins, storyIndex, storyTitle, flyTime, flyBestTime, comment, person, english, japanese;
        readonly Image meter, gauge, background, backgroundObject, stageFade, storyFade;
        /// <summary>
        /// Holds the fourteen pose objects, Right poses first and then Left. Screen lists the
        /// active ones by name.
        /// </summary>
        readonly List<GameObject> characters = new List<GameObject>();
        readonly AudioSource music;

        public ConsolePlayer()
        {
            // The object is made first, but GameController is added to it only further down,
            // because Add needs every referenced object to exist already.
            GameObject controllerObject = Make("GameController");
            title = Make("Title");
            taps = Label("TotalTap");
            coins = Label("Coin");
            storyIndex = Label("StoryIndex");
            storyTitle = Label("StoryTitle");
            // The box starts hidden. Its two buttons are its children, so their activeInHierarchy
            // follows it, and Touch refuses them while the box is hidden.
            rewardBox = Make("RewardBox", false);
            rewardBox.AddComponent<RewardBoxScript>();
            watchButton = Make("WatchButton", true, rewardBox).AddComponent<Button>();
            exitButton = Make("ExitButton", true, rewardBox).AddComponent<Button>();
            // Template objects like this one and the balloons below are never passed to
            // Scene.Load, so their scripts get no Awake, Start or Update. Only copies made of them
            // with Instantiate enter the scene.
            GameObject interstitialPrefab = Make("Interstitial");
            interstitialPrefab.AddComponent<GoogleAdmobInterstitial>();
            GameObject rewardVideoPrefab = Make("RewardVideo");
            rewardVideoPrefab.AddComponent<GoogleAdmobRewardVideo>();
            gameController = Add<GameController>(controllerObject, "googleAdmobInterstitialPrefab", interstitialPrefab,
                "rewardBox", rewardBox, "googleAdmobRewardVideoPrefab", rewardVideoPrefab, "title", title,
                "totalTapText", taps, "storyIndexText", storyIndex, "storyTitleText", storyTitle, "coinText", coins,
                "rewardShowButton", watchButton, "rewardExitButton", exitButton);

            // The meter: the character's poses, the scrolling stage and the balloons
            GameObject meterObject = Make("Meter");
            meter = meterObject.AddComponent<Image>();
            List<object> meterFields = new List<object> { "meterImage", meter };
            // Every side is paired with every pose, so each field name is "character" + side +
            // pose. For example, Right and Run give the field characterRightRun.
            foreach (string side in new[] { "Right", "Left" })
            {
                foreach (string pose in new[] { "Fly", "Run", "Sit", "Sleep", "Stand", "SuperFly", "Walk" })
                {
                    GameObject character = Make("Character" + side + pose);
                    characters.Add(character);
                    meterFields.AddRange(new object[] { "character" + side + pose, character });
                    // Sit, Sleep and Stand get only their object. The other poses also get an
                    // Image and eight sprites, for example RightFly0 to RightFly7.
                    if (pose != "Sit" && pose != "Sleep" && pose != "Stand")
                    {
                        meterFields.AddRange(new object[] { "character" + side + pose + "Image", character.AddComponent<Image>(),
                            "character" + side + pose + "Sprite", Sprites(side + pose, 8) });
                    }
                }
            }
            background = Make("Background", true, null, 800, 525).AddComponent<Image>();
            backgroundObject = Make("BackgroundObject", true, null, 800, 525).AddComponent<Image>();
            flyTime = Label("FlyTime");
            flyBestTime = Label("FlyBestTime");
            meterFields.AddRange(new object[] { "background", background.gameObject, "backgroundObject", backgroundObject.gameObject,
                "road1", Make("Road1", true, null, 0, -60), "road2", Make("Road2", true, null, 1100, -60),
                "pole1", Make("Pole1", true, null, -550, 374), "pole2", Make("Pole2", true, null, 550, 374),
                "flyTimeText", flyTime, "flyBestTimeText", flyBestTime, "balloonPlace", Make("BalloonPlace") });
            // The whole colour name feeds the script's balloonColor field, while the capitalised
            // name ("blue" gives "Blue") builds the object name and the field balloonBluePrefab.
            foreach (string color in new[] { "blue", "red", "green", "yellow", "purple" })
            {
                string name = char.ToUpper(color[0]) + color.Substring(1);
                GameObject balloon = Make("Balloon" + name);
                Add<BalloonScript>(balloon, "balloonImage", balloon.AddComponent<Image>(), "balloonColor", color,
                    "balloonBurstAnimator", balloon.AddComponent<Animator>());
                meterFields.AddRange(new object[] { "balloon" + name + "Prefab", balloon });
            }
            // MeterScript receives every pair gathered above in one call, so each name in
            // meterFields must match one of its fields.
            Add<MeterScript>(meterObject, meterFields.ToArray());

            // Both fade images start fully transparent. Screen shows a fade only once its alpha
            // rises above zero.
            stageFade = Fade("StageFade");
            Add<StageFadeScript>(stageFade.gameObject, "background", background.gameObject, "backgroundImage", background,
                "backgroundSprite", Sprites("Stage", 4), "backgroundObject", backgroundObject.gameObject,
                "backgroundObjectImage", backgroundObject, "backgroundObjectSprite", Sprites("StageObject", 20));

            // The story: its window, the choice window and the finish
            storyWindow = Make("StoryWindow", false);
            choiceWindow = Make("ChoiceWindow", false);
            // Finish and the next marker start hidden and are children of the story window, so
            // they also vanish whenever the window is hidden.
            finish = Make("Finish", false, storyWindow);
            nextMarker = Make("NextMarker", false, storyWindow);
            person = Label("Person", storyWindow);
            english = Label("English", storyWindow);
            japanese = Label("Japanese", storyWindow);
            // The same sprite array goes to both EventFadeScript and StoryScript, so both pick
            // from one set of backgrounds.
            Sprite[] storyBackgrounds = Sprites("StoryBackground", 14);
            storyFade = Fade("StoryFade");
            Add<EventFadeScript>(storyFade.gameObject, "storyEventPop", storyWindow, "storyEventButtonPop", choiceWindow,
                "storyBackgroundScript", storyBackgrounds, "storyIndexText", storyIndex, "storyTitleText", storyTitle);
            story = Add<StoryScript>(Make("Story"), "backgroundSprite", storyBackgrounds,
                "backgroundImage", Make("StoryBackground", true, storyWindow).AddComponent<Image>(),
                "storyEventsPop", storyWindow, "storyEventsFin", finish, "personText", person, "englishText", english,
                "japaneseText", japanese, "nextStoryButtonImageObj", nextMarker, "nextStoryButtonImage", nextMarker.AddComponent<Image>());

            comment = Label("Comment");
            Add<TextScript>(comment.gameObject, "title", title, "commentText", comment);
            gauge = Make("GaugeBar").AddComponent<Image>();
            Add<GaugeBarScript>(gauge.gameObject, "gaugeBarImage", gauge);
            GameObject bgm = Make("BGM");
            music = bgm.AddComponent<AudioSource>();
            Add<BGMScript>(bgm, "audioSourceComponent", music);
            GameObject leaderboard = Make("LeaderboardButton");
            leaderboardButton = leaderboard.AddComponent<Button>();
            gameCenter = Add<GameCenterController>(leaderboard, "gameCenterButton", leaderboardButton);
            GameObject banner = Make("Banner");
            banner.AddComponent<GoogleAdmobBanner>();

            // GameController first: its Awake loads the saved story and taps that the others read.
            Scene.Load(controllerObject, meterObject, stageFade.gameObject, storyFade.gameObject, story.gameObject,
                comment.gameObject, gauge.gameObject, bgm, leaderboard, banner, rewardBox);
        }

        /// <summary>
        /// SetActive also runs Scene.AwakeActive, which wakes nothing here because no behaviour is
        /// loaded until the constructor ends. A null parent makes a root object, and x and y give
        /// the local position.
        /// </summary>
        static GameObject Make(string name, bool active = true, GameObject parent = null, float x = 0, float y = 0)
        {
            GameObject gameObject = new GameObject(name);
            gameObject.SetActive(active);
            gameObject.transform.parent = parent?.transform;
            gameObject.transform.localPosition = new Vector3(x, y, 0);
            return gameObject;
        }

        /// <summary>
        /// Every label is an active object carrying one Text, optionally under a parent.
        /// </summary>
        static Text Label(string name, GameObject parent = null) => Make(name, true, parent).AddComponent<Text>();

        /// <summary>
        /// The sprites are blank and named by base name plus index, so Sprites("Stage", 4) gives
        /// Stage0 to Stage3. Screen prints these names to show which one is in use.
        /// </summary>
        static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();

        /// <summary>A fade image, transparent black.</summary>
        static Image Fade(string name)
        {
            Image image = Make(name).AddComponent<Image>();
            image.color = new Color(0, 0, 0, 0);
            return image;
        }

        /// <summary>Sets the serialized fields, named and valued in pairs.</summary>
        static T Add<T>(GameObject gameObject, params object[] fields) where T : Component, new()
        {
            T component = gameObject.AddComponent<T>();
            for (int i = 0; i < fields.Length; i += 2)
            {
                typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
            }
            return component;
        }

        /// <summary>
        /// Runs frames until the splash reports finished. In those frames the loaded scripts Start
        /// and Update as in play.
        /// </summary>
        public void RunSplash()
        {
            while (!SplashScreen.isFinished)
            {
                Scene.Frame();
            }
        }

        /// <summary>One command, one touch; each runs at least one frame.</summary>
        public void Do(string command)
        {
            // Empty words are dropped, so extra spaces do no harm. The second word is parsed with
            // the invariant culture, so "wait 0.5" works on any locale, and a second word that is
            // not a number throws. Without a second word the number is 1.
            string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float number = words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 1;
            // Recorded so the end of the method can tell whether the command already ran a frame.
            int frame = Time.frameCount;
            // An empty line gives null here and falls to the default case.
            switch (words.FirstOrDefault())
            {
                case "wait":
                    Wait(number);
                    break;
                case "title":
                    Touch(title, null, gameController.TapTitle);
                    break;
                // Each tap is a down, an up and a tap, followed by one frame, so "tap 3" runs
                // three frames. The loop stops early once something covers the game area, such as
                // a story window opening mid-run.
                case "tap":
                    for (int i = 0; i < number && GameAreaFree(); i++)
                    {
                        gameController.TapGameDown();
                        gameController.TapGameUp();
                        gameController.TapGame();
                        Scene.Frame();
                    }
                    break;
                // The game area is checked only before the press. Whatever opens during the hold
                // does not cut it short, and the release still follows.
                case "hold":
                    if (GameAreaFree())
                    {
                        gameController.TapGameDown();
                        Wait(number);
                        gameController.TapGameUp();
                        gameController.TapGame();
                    }
                    break;
                // Balloons are numbered from 1 in FindObjectsOfType order, the same numbering
                // Screen prints. "balloon 2.7" passes the range check and taps index 1; 0.5 is
                // refused.
                case "balloon":
                    BalloonScript[] balloons = UnityEngine.Object.FindObjectsOfType<BalloonScript>();
                    if (number < 1 || number > balloons.Length)
                    {
                        Console.WriteLine("no balloon " + number + " on screen");
                    }
                    else if (GameAreaFree())
                    {
                        balloons[(int)number - 1].TapBalloon();
                    }
                    break;
                case "next":
                    Touch(storyWindow, null, story.TapNext);
                    break;
                case "select":
                    // The number is clamped, so "select 0" chooses Select1 and "select 9" chooses
                    // Select7.
                    Action[] selects = { story.Select1, story.Select2, story.Select3, story.Select4, story.Select5, story.Select6, story.Select7 };
                    Touch(choiceWindow, null, selects[Math.Clamp((int)number, 1, 7) - 1]);
                    break;
                case "fin":
                    Touch(finish, null, story.TapFin);
                    break;
                case "box":
                    Touch(rewardBox, null, gameController.TapRewardBox);
                    break;
                case "reward":
                    Touch(watchButton.gameObject, watchButton, gameController.OnClickShowReward);
                    break;
                case "exit":
                    Touch(exitButton.gameObject, exitButton, gameController.OnClickExitBonus);
                    break;
                // These commands skip Touch because the ad itself is the target. "close" passes
                // true for watched to the end, and "skip" passes false.
                case "close":
                case "skip":
                    if (Ad.onScreen == null)
                    {
                        Console.WriteLine("no ad on screen");
                        break;
                    }
                    Ad.onScreen.Close(words[0] == "close");
                    break;
                case "leaderboard":
                    Touch(leaderboardButton.gameObject, leaderboardButton, gameCenter.ShowGameCenter);
                    break;
                case "offline":
                    Application.internetReachability = NetworkReachability.NotReachable;
                    break;
                case "online":
                    Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
                    break;
                default:
                    Console.WriteLine("unknown command: " + command);
                    break;
            }
            // Makes every command advance at least one frame. This covers commands that run none
            // themselves, such as "title", "offline" or "wait 0".
            if (Time.frameCount == frame)
            {
                Scene.Frame();
            }
        }

        /// <summary>
        /// Runs sixty frames per second of game time, rounded. For example, 0.5 gives 30 frames,
        /// 0.01 gives 1 frame, and zero or a negative value gives none.
        /// </summary>
        static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60); i++)
            {
                Scene.Frame();
            }
        }

        /// <summary>
        /// A touch lands only if the target is active in the hierarchy, its Button (if one is
        /// given) is interactable, and no ad is on screen. A refused touch runs nothing, but Do
        /// still advances a frame.
        /// </summary>
        static void Touch(GameObject target, Button button, Action action)
        {
            if (target.activeInHierarchy && (button == null || button.interactable) && Ad.onScreen == null)
            {
                action();
            }
            else
            {
                Console.WriteLine("the touch on " + target.name + " reached nothing");
            }
        }

        /// <summary>The game area and its balloons can't be touched while the title, a story window or an ad covers them.</summary>
        bool GameAreaFree()
        {
            // The title is checked first, then the story window, then the choice window, and the
            // first active one is reported by name. Otherwise the ad on screen is reported by its
            // ToString. The result is null only when nothing covers the area.
            object cover = new[] { title, storyWindow, choiceWindow }.FirstOrDefault(o => o.activeInHierarchy)?.name ?? (object)Ad.onScreen;
            if (cover != null)
            {
                Console.WriteLine("the touch on the game area reached nothing: " + cover + " covers it");
            }
            return cover == null;
        }

        /// <summary>
        /// Only reads the scene; it runs no frame and changes nothing.
        /// </summary>
        public string Screen()
        {
            StringBuilder screen = new StringBuilder();
            screen.AppendLine("taps " + taps.text + "  coins " + coins.text + "  story " + storyIndex.text + " " + storyTitle.text + (title.activeInHierarchy ? "  [title]" : ""));
            screen.AppendLine("meter " + meter.fillAmount.ToString("0.00") + "  gauge " + gauge.fillAmount.ToString("0.00")
                + "  pose " + string.Join(",", characters.Where(c => c.activeInHierarchy).Select(c => c.name.Substring(9)))
                + "  fly " + flyTime.text + "  best " + flyBestTime.text);
            screen.AppendLine("comment: " + comment.text);
            if (storyWindow.activeInHierarchy)
            {
                screen.AppendLine("story: " + person.text + ": " + english.text + " / " + japanese.text
                    + (nextMarker.activeInHierarchy ? "  [next]" : "") + (finish.activeInHierarchy ? "  [fin]" : ""));
            }
            if (choiceWindow.activeInHierarchy)
            {
                screen.AppendLine("choice: select 1 to 7");
            }
            screen.AppendLine("stage " + background.sprite.name + " at " + background.transform.localPosition.x + ", object " + backgroundObject.sprite.name
                + (stageFade.enabled && stageFade.color.a > 0 ? "  stage fade " + stageFade.color.a.ToString("0.00") : "")
                + (storyFade.enabled && storyFade.color.a > 0 ? "  story fade " + storyFade.color.a.ToString("0.00") : ""));
            BalloonScript[] balloons = UnityEngine.Object.FindObjectsOfType<BalloonScript>();
            if (balloons.Length > 0)
            {
                // Numbering starts at 1 to match the balloon command, and "(Clone)" is removed
                // from copied names. A balloon shows "burst" once its Animator holds any trigger.
                screen.AppendLine("balloons:" + string.Concat(balloons.Select((b, i) => "  " + (i + 1) + " " + b.gameObject.name.Replace("(Clone)", "")
                    + " x=" + b.transform.localPosition.x + (b.GetComponent<Animator>().trigger == null ? "" : " burst"))));
            }
            if (rewardBox.activeInHierarchy)
            {
                // "(wait)" marks a button that is not interactable yet, which Touch would refuse.
                screen.AppendLine("reward box: watch" + (watchButton.interactable ? "" : " (wait)") + ", exit" + (exitButton.interactable ? "" : " (wait)"));
            }
            screen.Append("music " + (music.isPaused ? "paused" : "playing") + (GameCommon.isBonus ? "  bonus" : ""));
            // Banners stay listed from their load until Destroy removes them from
            // BannerView.shown.
            screen.Append(string.Concat(BannerView.shown.Select(b => "  banner " + b)) + (Ad.onScreen == null ? "" : "  on screen: " + Ad.onScreen));
            return screen.ToString();
        }
    }
}
