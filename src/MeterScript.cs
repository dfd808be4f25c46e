/*
 * Runs a meter-driven character scene. Each frame, Update first applies any pending reset. MeterUp
 * then raises the meter one step for each GameCommon.isUpMeter request, or lets it decay when
 * there is none. The resulting fill picks one visible pose, facing the side given by
 * GameCommon.scrollDirection: stand, sit or sleep by idle time when the meter is empty, and walk,
 * run, fly or super-fly by fill level otherwise. Each meter step also advances the sprite frames,
 * scrolls the scenery and saves progress to PlayerPrefs, which Initialize reads back in Awake. A
 * countdown spawns a random balloon prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class MeterScript : MonoBehaviour
{
    /// <summary>
    /// Its fillAmount, 0 to 1, is both the on-screen meter and the value that selects the
    /// character's pose; meterFillAmount holds the working value written into it.
    /// </summary>
    [SerializeField]
    private Image meterImage;

    [SerializeField]
    private GameObject characterRightFly;
    [SerializeField]
    private Image characterRightFlyImage;
    [SerializeField]
    private GameObject characterRightRun;
    [SerializeField]
    private Image characterRightRunImage;
    [SerializeField]
    private GameObject characterRightSit;
    [SerializeField]
    private GameObject characterRightSleep;
    [SerializeField]
    private GameObject characterRightStand;
    [SerializeField]
    private GameObject characterRightSuperFly;
    [SerializeField]
    private Image characterRightSuperFlyImage;
    [SerializeField]
    private GameObject characterRightWalk;
    [SerializeField]
    private Image characterRightWalkImage;
    [SerializeField]
    private Sprite[] characterRightFlySprite;
    [SerializeField]
    private Sprite[] characterRightRunSprite;
    [SerializeField]
    private Sprite[] characterRightSuperFlySprite;
    [SerializeField]
    private Sprite[] characterRightWalkSprite;
    /// <summary>
    /// Frame indices into the matching right-facing sprite arrays. Each one advances once per meter
    /// step and wraps after 7, so every array needs at least 8 sprites.
    /// </summary>
    private int characterRightFlyIndex;
    private int characterRightRunIndex;
    private int characterRightSuperFlyIndex;
    private int characterRightWalkIndex;

    [SerializeField]
    private GameObject characterLeftFly;
    [SerializeField]
    private Image characterLeftFlyImage;
    [SerializeField]
    private GameObject characterLeftRun;
    [SerializeField]
    private Image characterLeftRunImage;
    [SerializeField]
    private GameObject characterLeftSit;
    [SerializeField]
    private GameObject characterLeftSleep;
    [SerializeField]
    private GameObject characterLeftStand;
    [SerializeField]
    private GameObject characterLeftSuperFly;
    [SerializeField]
    private Image characterLeftSuperFlyImage;
    [SerializeField]
    private GameObject characterLeftWalk;
    [SerializeField]
    private Image characterLeftWalkImage;
    [SerializeField]
    private Sprite[] characterLeftFlySprite;
    [SerializeField]
    private Sprite[] characterLeftRunSprite;
    [SerializeField]
    private Sprite[] characterLeftSuperFlySprite;
    [SerializeField]
    private Sprite[] characterLeftWalkSprite;
    /// <summary>
    /// Left-facing counterparts of the frame indices above, with the same 0 to 7 cycle and the same
    /// 8-sprite minimum.
    /// </summary>
    private int characterLeftFlyIndex;
    private int characterLeftRunIndex;
    private int characterLeftSuperFlyIndex;
    private int characterLeftWalkIndex;

    /// <summary>
    /// The background layers move 0.5 units per meter step, while the road and pole pieces move 5
    /// units, so the background drifts slower than the foreground.
    /// </summary>
    [SerializeField]
    private GameObject background;
    [SerializeField]
    private GameObject backgroundObject;

    [SerializeField]
    private GameObject road1;
    [SerializeField]
    private GameObject road2;
    [SerializeField]
    private GameObject pole1;
    [SerializeField]
    private GameObject pole2;

    [SerializeField]
    private Text flyTimeText;
    [SerializeField]
    private Text flyBestTimeText;
    /// <summary>
    /// flyTime split into minutes, whole seconds and hundredths for the mm:ss:cc display.
    /// </summary>
    private int flyTimeMinutes;
    private int flyTimeSeconds;
    private int flyTimeMseconds;
    
    [SerializeField]
    private GameObject balloonBluePrefab;
    [SerializeField]
    private GameObject balloonRedPrefab;
    [SerializeField]
    private GameObject balloonGreenPrefab;
    [SerializeField]
    private GameObject balloonYellowPrefab;
    [SerializeField]
    private GameObject balloonPurplePrefab;
    /// <summary>
    /// 0 to 4, choosing one of the five balloon prefabs.
    /// </summary>
    private int randomColor;
    [SerializeField]
    private GameObject balloonPlace;
    /// <summary>
    /// Seconds until the next balloon spawns. It starts at 0, so the first balloon appears on the
    /// first Update.
    /// </summary>
    private float balloonInstantiateTime;

    public float meterFillAmount;
    /// <summary>
    /// Seconds spent in the 0.5 to 0.8 fill band. It is reset whenever the fill leaves that band.
    /// </summary>
    public float runTime;
    /// <summary>
    /// Seconds spent above 0.8 fill without a bonus. It is shown as the current fly time and
    /// compared against the best time.
    /// </summary>
    public float flyTime;
    public float flyBestTime;
    /// <summary>
    /// Seconds the meter has been empty. CharacterChangeWait uses it to pick the idle pose.
    /// </summary>
    public float waitTime;

    void Awake()
    {
        // Runs before Start, so the saved scroll direction and positions are already restored when
        // Start chooses which standing pose to show.
        Initialize();
    }

    void Start()
    {
        // The meter always starts empty. Only the best time, direction and scenery positions
        // survive a reload, not the fill.
        meterImage.fillAmount = 0;
        flyBestTimeText.text = GameCommon.flyBestTimeText;
        // Direction 0 shows the right-facing stand pose and 1 the left-facing one; any other value
        // leaves both stand objects as they were.
        if (GameCommon.scrollDirection == 0)
        {
            characterRightStand.SetActive(true);
            characterLeftStand.SetActive(false);
        }
        else if (GameCommon.scrollDirection == 1)
        {
            characterRightStand.SetActive(false);
            characterLeftStand.SetActive(true);
        }
        // Every other pose in both directions is hidden, leaving at most the standing pose
        // visible.
        characterRightSit.SetActive(false);
        characterRightSleep.SetActive(false);
        characterRightWalk.SetActive(false);
        characterRightRun.SetActive(false);
        characterRightFly.SetActive(false);
        characterRightSuperFly.SetActive(false);
        characterLeftSit.SetActive(false);
        characterLeftSleep.SetActive(false);
        characterLeftWalk.SetActive(false);
        characterLeftRun.SetActive(false);
        characterLeftFly.SetActive(false);
        characterLeftSuperFly.SetActive(false);
    }

    void Update()
    {
        // The reset runs before MeterUp, so a meter step in the same frame scrolls from the reset
        // positions.
        if(GameCommon.isReset){
            Reset();
        }

        // The meter is updated before the pose is chosen, so the pose reflects this frame's fill.
        MeterUp();
        // While the title is shown, neither branch runs and the current pose stays. A non-empty
        // meter clears waitTime, so the idle sequence restarts from standing the next time the
        // meter empties.
        if(meterImage.fillAmount <= 0f && GameCommon.isShowTitle == false)
        {
            CharacterChangeWait();
        }
        else if(GameCommon.isShowTitle == false)
        {
            waitTime = 0;
            CharacterChangeActive();
        }

        // The integer overload of Random.Range excludes its maximum, so the next delay is a whole
        // 15 to 29 seconds and the color index is 0 to 4.
        balloonInstantiateTime -= Time.deltaTime;
        if(balloonInstantiateTime <= 0f)
        {
            balloonInstantiateTime = Random.Range(15, 30);
            randomColor = Random.Range(0, 5);
            if(randomColor == 0)
            {
                Instantiate(balloonBluePrefab, balloonPlace.transform);
            }
            else if(randomColor == 1)
            {
                Instantiate(balloonRedPrefab, balloonPlace.transform);
            }
            else if(randomColor == 2)
            {
                Instantiate(balloonGreenPrefab, balloonPlace.transform);
            }
            else if(randomColor == 3)
            {
                Instantiate(balloonYellowPrefab, balloonPlace.transform);
            }
            else if(randomColor == 4)
            {
                Instantiate(balloonPurplePrefab, balloonPlace.transform);
            }
        }
    }

    public void MeterUp()
    {
        // && binds tighter than ||, so this reads (fill below 1 and a request) or (bonus and a
        // request). During a bonus a full meter still takes steps that animate and scroll, without
        // growing.
        if(meterImage.fillAmount < 1f && GameCommon.isUpMeter || GameCommon.isBonus && GameCommon.isUpMeter)
        {
            if(meterImage.fillAmount < 1f)
            {
                // Each accepted request adds 0.04, so 25 requests take the meter from empty to
                // full.
                meterFillAmount += 0.04f;
            }
            meterImage.fillAmount = meterFillAmount;
            GameCommon.isAbleScrollBalloon = true;
            // The request flag is consumed here, so each request produces exactly one step however
            // many frames pass before the next one.
            GameCommon.isUpMeter = false;
            
            // Sprite frames and scrolling advance per meter step rather than per frame, so their
            // speed follows how often requests arrive.
            CharacterImageIndexCount();
            BackGroundScroll();

            // Progress is saved on every step, but only while no background fade is running. The x
            // positions are saved as strings that Initialize parses back with float.Parse.
            if(GameCommon.isFadeInBackground == false && GameCommon.isFadeOutBackground == false)
            {
                Save(GameCommon.flyBestTime.ToString(), GameCommon.flyBestTimeText, GameCommon.scrollDirection, 
                        background.transform.localPosition.x.ToString(), backgroundObject.transform.localPosition.x.ToString(), 
                        road1.transform.localPosition.x.ToString(), road2.transform.localPosition.x.ToString(), 
                        pole1.transform.localPosition.x.ToString(), pole2.transform.localPosition.x.ToString());
            }
        }
        else if(0f < meterImage.fillAmount)
        {
            // With no accepted request and a non-empty meter, the meter decays by 1.2% of its
            // value each frame, for example 0.5 becomes 0.494. Below 0.02 it snaps to 0, so the
            // shrinking value actually reaches empty and lets Update switch to the idle poses.
            GameCommon.isAbleScrollBalloon = false;
            if(meterFillAmount < 0.02f)
            {
                meterFillAmount = 0f;
            }
            else
            {
                meterFillAmount -= meterFillAmount * 0.012f;
            }

            meterImage.fillAmount = meterFillAmount;
        }
    }

    //歩いている、走っている、飛んでいる、超飛んでいる
    public void CharacterChangeActive()
    {
        // All fourteen pose objects are hidden first, so the branches below leave at most one pose
        // visible.
        characterRightStand.SetActive(false);
        characterRightSit.SetActive(false);
        characterRightSleep.SetActive(false);
        characterRightWalk.SetActive(false);
        characterRightRun.SetActive(false);
        characterRightFly.SetActive(false);
        characterRightSuperFly.SetActive(false);

        characterLeftStand.SetActive(false);
        characterLeftSit.SetActive(false);
        characterLeftSleep.SetActive(false);
        characterLeftWalk.SetActive(false);
        characterLeftRun.SetActive(false);
        characterLeftFly.SetActive(false);
        characterLeftSuperFly.SetActive(false);

        // This method only runs when the fill is above 0. A fill of up to 0.5 shows walking,
        // clears both timers and shows 00:00:00.
        if(0f < meterImage.fillAmount && meterImage.fillAmount <= 0.5f)
        {
            runTime = 0f;
            flyTime = 0f;
            flyTimeMinutes = 0;
            flyTimeSeconds = 0;
            flyTimeMseconds = 0;
            flyTimeText.text = string.Format(("{0:00}:{1:00}:{2:00}"), flyTimeMinutes, flyTimeSeconds, flyTimeMseconds);
            if(GameCommon.scrollDirection == 0)
            {
                characterRightWalk.SetActive(true);
            }
            else if(GameCommon.scrollDirection == 1)
            {
                characterLeftWalk.SetActive(true);
            }
        }
        else if(0.5f < meterImage.fillAmount && meterImage.fillAmount <= 0.8f)
        {
            // In the 0.5 to 0.8 band, the character runs once 0.3 s have accumulated here. Before
            // that, it walks if flyTime is 0 and keeps flying otherwise. For example, decaying
            // from 0.81 to 0.79 with flyTime at 5 keeps the fly pose for 0.3 s, then switches to
            // running and zeroes flyTime.
            runTime += Time.deltaTime;
            if(runTime >= 0.3f)
            {
                flyTime = 0f;
                flyTimeMinutes = 0;
                flyTimeSeconds = 0;
                flyTimeMseconds = 0;
                flyTimeText.text = string.Format(("{0:00}:{1:00}:{2:00}"), flyTimeMinutes, flyTimeSeconds, flyTimeMseconds);
                if(GameCommon.scrollDirection == 0)
                {
                    characterRightRun.SetActive(true);
                }
                else if(GameCommon.scrollDirection == 1)
                {
                    characterLeftRun.SetActive(true);
                }
            }
            else if(flyTime == 0f)
            {
                if(GameCommon.scrollDirection == 0)
                {
                    characterRightWalk.SetActive(true);
                }
                else if(GameCommon.scrollDirection == 1)
                {
                    characterLeftWalk.SetActive(true);
                }
            }
            else if(GameCommon.scrollDirection == 0)
            {
                characterRightFly.SetActive(true);
            }
            else if(GameCommon.scrollDirection == 1)
            {
                characterLeftFly.SetActive(true);
            }
        }
        else
        {
            // Above 0.8, runTime restarts, so a later drop into the middle band begins with its
            // 0.3 s grace period.
            runTime = 0f;
            // During a bonus the super-fly pose shows and flyTime is neither advanced nor cleared,
            // so bonus time never counts toward the fly record.
            if(GameCommon.isBonus)
            {
                if(GameCommon.scrollDirection == 0)
                {
                    characterRightSuperFly.SetActive(true);
                }
                else if(GameCommon.scrollDirection == 1)
                {
                    characterLeftSuperFly.SetActive(true);
                }
            }
            else
            {
                // For example, flyTime 75.456 gives 1 minute, 15 seconds and floor(0.456 × 100) =
                // 45 hundredths, shown as 01:15:45.
                flyTime += Time.deltaTime;
                flyTimeMinutes = Mathf.FloorToInt(flyTime / 60);
                flyTimeSeconds = Mathf.FloorToInt(flyTime - flyTimeMinutes * 60);
                flyTimeMseconds = Mathf.FloorToInt((flyTime - flyTimeMinutes * 60 - flyTimeSeconds) * 100);
                flyTimeText.text = string.Format(("{0:00}:{1:00}:{2:00}"), flyTimeMinutes, flyTimeSeconds, flyTimeMseconds);
                // A new record updates the shared best time and its text. MeterUp's Save persists
                // both on its next step.
                if (GameCommon.flyBestTime < flyTime)
                {
                    GameCommon.flyBestTime = flyTime;
                    flyBestTimeText.text = string.Format(("{0:00}:{1:00}:{2:00}"), flyTimeMinutes, flyTimeSeconds, flyTimeMseconds);
                    GameCommon.flyBestTimeText = flyBestTimeText.text;
                }
                if(GameCommon.scrollDirection == 0)
                {
                    characterRightFly.SetActive(true);
                }
                else if(GameCommon.scrollDirection == 1)
                {
                    characterLeftFly.SetActive(true);
                }
            }
        }
    }
    
    //立っている、座っている、眠っている
    public void CharacterChangeWait()
    {
        // Accumulates only on frames where the meter is empty. Update clears it as soon as the
        // meter fills again.
        waitTime += Time.deltaTime;

        characterRightStand.SetActive(false);
        characterRightSit.SetActive(false);
        characterRightSleep.SetActive(false);
        characterRightWalk.SetActive(false);
        characterRightRun.SetActive(false);
        characterRightFly.SetActive(false);
        characterRightSuperFly.SetActive(false);

        characterLeftStand.SetActive(false);
        characterLeftSit.SetActive(false);
        characterLeftSleep.SetActive(false);
        characterLeftWalk.SetActive(false);
        characterLeftRun.SetActive(false);
        characterLeftFly.SetActive(false);
        characterLeftSuperFly.SetActive(false);

        // Under 8 s the character stands, from 8 to 20 s it sits, and from 20 s on it sleeps.
        if(waitTime < 8f)
        {
            if(GameCommon.scrollDirection == 0)
            {
                characterRightStand.SetActive(true);
            }
            else if(GameCommon.scrollDirection == 1)
            {
                characterLeftStand.SetActive(true);
            }
        }
        else if(8f <= waitTime && waitTime < 20f)
        {
            if(GameCommon.scrollDirection == 0)
            {
                characterRightSit.SetActive(true);
            }
            else if(GameCommon.scrollDirection == 1)
            {
                characterLeftSit.SetActive(true);
            }
        }
        else
        {
            if(GameCommon.scrollDirection == 0)
            {
                characterRightSleep.SetActive(true);
            }
            else if(GameCommon.scrollDirection == 1)
            {
                characterLeftSleep.SetActive(true);
            }
        }
    }

    public void CharacterImageIndexCount()
    {
        // An active animation steps its frame 0, 1, … 7 and then wraps to 0, giving 8 frames. An
        // inactive one is held at 0, so it starts on its first frame when shown. Sprites are
        // assigned even to hidden poses.
        if(characterRightWalk.activeInHierarchy && characterRightWalkIndex < 7)
        {
            characterRightWalkIndex ++;
        }
        else
        {
            characterRightWalkIndex = 0;
        }
        characterRightWalkImage.sprite = characterRightWalkSprite[characterRightWalkIndex];

        if (characterLeftWalk.activeInHierarchy && characterLeftWalkIndex < 7)
        {
            characterLeftWalkIndex++;
        }
        else
        {
            characterLeftWalkIndex = 0;
        }
        characterLeftWalkImage.sprite = characterLeftWalkSprite[characterLeftWalkIndex];

        if (characterRightRun.activeInHierarchy && characterRightRunIndex < 7)
        {
            characterRightRunIndex ++;
        }
        else
        {
            characterRightRunIndex = 0;
        }
        characterRightRunImage.sprite = characterRightRunSprite[characterRightRunIndex];

        if (characterLeftRun.activeInHierarchy && characterLeftRunIndex < 7)
        {
            characterLeftRunIndex++;
        }
        else
        {
            characterLeftRunIndex = 0;
        }
        characterLeftRunImage.sprite = characterLeftRunSprite[characterLeftRunIndex];

        if (characterRightFly.activeInHierarchy && characterRightFlyIndex < 7)
        {
            characterRightFlyIndex ++;
        }
        else
        {
            characterRightFlyIndex = 0;
        }
        characterRightFlyImage.sprite = characterRightFlySprite[characterRightFlyIndex];

        if (characterLeftFly.activeInHierarchy && characterLeftFlyIndex < 7)
        {
            characterLeftFlyIndex++;
        }
        else
        {
            characterLeftFlyIndex = 0;
        }
        characterLeftFlyImage.sprite = characterLeftFlySprite[characterLeftFlyIndex];

        if (characterRightSuperFly.activeInHierarchy && characterRightSuperFlyIndex < 7)
        {
            characterRightSuperFlyIndex ++;
        }
        else
        {
            characterRightSuperFlyIndex = 0;
        }
        characterRightSuperFlyImage.sprite = characterRightSuperFlySprite[characterRightSuperFlyIndex];

        if (characterLeftSuperFly.activeInHierarchy && characterLeftSuperFlyIndex < 7)
        {
            characterLeftSuperFlyIndex++;
        }
        else
        {
            characterLeftSuperFlyIndex = 0;
        }
        characterLeftSuperFlyImage.sprite = characterLeftSuperFlySprite[characterLeftSuperFlyIndex];
    }
    
    public void BackGroundScroll()
    {
        // Direction 0 moves everything toward negative x and direction 1 toward positive x. The y
        // values are fixed at 525, -60 and 374.
        if(GameCommon.scrollDirection == 0)
        {
            background.transform.localPosition = new Vector3(background.transform.localPosition.x - 0.5f, 525, 0);
            backgroundObject.transform.localPosition = new Vector3(backgroundObject.transform.localPosition.x - 0.5f, 525, 0);
            
            road1.transform.localPosition = new Vector3(road1.transform.localPosition.x - 5f, -60, 0);
            road2.transform.localPosition = new Vector3(road2.transform.localPosition.x - 5f, -60, 0);

            pole1.transform.localPosition = new Vector3(pole1.transform.localPosition.x - 5f, 374, 0);
            pole2.transform.localPosition = new Vector3(pole2.transform.localPosition.x - 5f, 374, 0);

            // Each road or pole piece that passes -1100 jumps to +1100. Two pieces 1100 apart,
            // such as road 0 and 1100 after Reset, form a continuous strip that repeats every 440
            // steps.
            if(road1.transform.localPosition.x <= -1100f)
            {
                road1.transform.localPosition = new Vector3(1100, -60, 0);
            }
            if(road2.transform.localPosition.x <= -1100f)
            {
                road2.transform.localPosition = new Vector3(1100, -60, 0);
                // A wrap of road2 marks one full road cycle and requests the reward box, unless a
                // bonus is running.
                if(GameCommon.isBonus == false)
                {
                    GameCommon.isShowRewardBox = true;
                }
            }

            if(pole1.transform.localPosition.x <= -1100f)
            {
                pole1.transform.localPosition = new Vector3(1100, 374, 0);
            }
            if(pole2.transform.localPosition.x <= -1100f)
            {
                pole2.transform.localPosition = new Vector3(1100, 374, 0);
            }
        }
        else if(GameCommon.scrollDirection == 1){
            // This mirrors the branch above: pieces passing +1100 jump to -1100. The background
            // layers are never wrapped; only Reset or StageFadeScript move them back.
            background.transform.localPosition = new Vector3(background.transform.localPosition.x + 0.5f, 525, 0);
            backgroundObject.transform.localPosition = new Vector3(backgroundObject.transform.localPosition.x + 0.5f, 525, 0);
            
            road1.transform.localPosition = new Vector3(road1.transform.localPosition.x + 5f, -60, 0);
            road2.transform.localPosition = new Vector3(road2.transform.localPosition.x + 5f, -60, 0);

            pole1.transform.localPosition = new Vector3(pole1.transform.localPosition.x + 5f, 374, 0);
            pole2.transform.localPosition = new Vector3(pole2.transform.localPosition.x + 5f, 374, 0);

            if(road1.transform.localPosition.x >= 1100f)
            {
                road1.transform.localPosition = new Vector3(-1100, -60, 0);
            }
            if(road2.transform.localPosition.x >= 1100f)
            {
                road2.transform.localPosition = new Vector3(-1100, -60, 0);
                if(GameCommon.isBonus == false)
                {
                    GameCommon.isShowRewardBox = true;
                }
            }

            if(pole1.transform.localPosition.x >= 1100f)
            {
                pole1.transform.localPosition = new Vector3(-1100, 374, 0);
            }
            if(pole2.transform.localPosition.x >= 1100f)
            {
                pole2.transform.localPosition = new Vector3(-1100, 374, 0);
            }
        }
    }

    public void Reset()
    {
        // The flag is cleared first, so the reset happens once per request.
        GameCommon.isReset = false;
        
        // Background layers go to x 800. Road pieces start at 0 and 1100, and poles at -550 and
        // 550, each pair 1100 apart to match the wrap distance.
        background.transform.localPosition = new Vector3(800, 525, 0);
        backgroundObject.transform.localPosition = new Vector3(800, 525, 0);
            
        road1.transform.localPosition = new Vector3(0, -60, 0);
        road2.transform.localPosition = new Vector3(1100, -60, 0);

        pole1.transform.localPosition = new Vector3(-550, 374, 0);
        pole2.transform.localPosition = new Vector3(550, 374, 0);
    }

    public void Initialize()
    {
        // An empty stored string means nothing was saved yet, so the best time defaults to 0 and
        // its text to 00:00:00. GetInt returns 0 for a missing key, giving direction 0.
        GameCommon.flyBestTime = PlayerPrefs.GetString(GameCommon._FlyBestTime) != string.Empty ? float.Parse(PlayerPrefs.GetString(GameCommon._FlyBestTime)) : 0f;
        GameCommon.flyBestTimeText = PlayerPrefs.GetString(GameCommon._FlyBestTimeText) != string.Empty ?  PlayerPrefs.GetString(GameCommon._FlyBestTimeText) : "00:00:00";
        GameCommon.scrollDirection = PlayerPrefs.GetInt(GameCommon._ScrollDirection);
        // Only the background key is checked. Save writes all six positions in one call, so the
        // presence of this key stands for all of them.
        if(PlayerPrefs.GetString(GameCommon._BackgroundPoint) != string.Empty)
        {
            background.transform.localPosition = new Vector3(float.Parse(PlayerPrefs.GetString(GameCommon._BackgroundPoint)), 525, 0);
            backgroundObject.transform.localPosition = new Vector3(float.Parse(PlayerPrefs.GetString(GameCommon._BackgroundObjectPoint)), 525, 0);
            road1.transform.localPosition = new Vector3(float.Parse(PlayerPrefs.GetString(GameCommon._Road1Point)), -60, 0);
            road2.transform.localPosition = new Vector3(float.Parse(PlayerPrefs.GetString(GameCommon._Road2Point)), -60, 0);
            pole1.transform.localPosition = new Vector3(float.Parse(PlayerPrefs.GetString(GameCommon._Pole1Point)), 374, 0);
            pole2.transform.localPosition = new Vector3(float.Parse(PlayerPrefs.GetString(GameCommon._Pole2Point)), 374, 0);
        }
    }

    public void Save(string flyBestTime, string flyBestTimeText, int scrollDirection, string backgroundPoint, string backgroundObjectPoint, string road1Point, string road2Point, string pole1Point, string pole2Point)
    {
        // All nine values are written together and then flushed to disk by PlayerPrefs.Save.
        PlayerPrefs.SetString(GameCommon._FlyBestTime, flyBestTime);
        PlayerPrefs.SetString(GameCommon._FlyBestTimeText, flyBestTimeText);
        PlayerPrefs.SetInt(GameCommon._ScrollDirection, scrollDirection);
        PlayerPrefs.SetString(GameCommon._BackgroundPoint, backgroundPoint);
        PlayerPrefs.SetString(GameCommon._BackgroundObjectPoint, backgroundObjectPoint);
        PlayerPrefs.SetString(GameCommon._Road1Point, road1Point);
        PlayerPrefs.SetString(GameCommon._Road2Point, road2Point);
        PlayerPrefs.SetString(GameCommon._Pole1Point, pole1Point);
        PlayerPrefs.SetString(GameCommon._Pole2Point, pole2Point);
        PlayerPrefs.Save();
    }
}
