/*
 * Handles stage changes with a fade drawn by the Image on this GameObject. When a fade-out is
 * requested, the alpha rises to 1. The background index then steps in the scroll direction, the
 * story round advances and both sprites are swapped. A fade-in then lowers the alpha to 0,
 * disables the image and saves the index and round.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageFadeScript : MonoBehaviour
{
    [SerializeField]
    private GameObject background;
    [SerializeField]
    private Image backgroundImage;
    [SerializeField]
    private Sprite[] backgroundSprite;
    [SerializeField]
    private GameObject backgroundObject;
    [SerializeField]
    private Image backgroundObjectImage;
    [SerializeField]
    private Sprite[] backgroundObjectSprite;
    /// <summary>
    /// The color channels are cached from the Image in Start; only the alpha changes afterwards.
    /// </summary>
    private float red, green, blue, alfa;
    private Image fadeImage;
    /// <summary>
    /// With 0.01 per frame, a full fade takes about 100 frames in each direction.
    /// </summary>
    float fadeSpeed = 0.01f;

    void Awake()
    {
        Initialize();
    }

    void Start()
    {        
        fadeImage = this.GetComponent<Image>();
        red = fadeImage.color.r;
        green = fadeImage.color.g;
        blue = fadeImage.color.b;
        alfa = fadeImage.color.a;
    }

    void Update()
    {
        // Fade-in is checked before fade-out, so the fade-in started at the end of a fade-out
        // first runs on the next frame.
        if(GameCommon.isFadeInBackground)
        {
            StartFadeIn();
        }

        if(GameCommon.isFadeOutBackground)
        {
            StartFadeOut();
        }

        if(GameCommon.isChangeStageObject)
        {
            // storyRound indexes the object sprite array directly.
            backgroundObjectImage.sprite = backgroundObjectSprite[GameCommon.storyRound];
            GameCommon.isChangeStageObject = false;
        }
    }

    void StartFadeIn()
    {
        alfa -= fadeSpeed;
        SetAlpha();
        // Progress is saved only when a fade-in completes.
        if(alfa <= 0)
        {
            GameCommon.isFadeInBackground = false;
            fadeImage.enabled = false;
            Save(GameCommon.backgroundSpriteIndex, GameCommon.storyRound);
        }
    }

    void StartFadeOut()
    {
        fadeImage.enabled = true;

        alfa += fadeSpeed;
        SetAlpha();
        if(alfa >= 1)
        {
            GameCommon.isFadeOutBackground = false;

            // Direction 0 advances the background index up to 3, and direction 1 lowers it down to
            // 0. At either end the index and positions stay unchanged, but storyRound still
            // increases.
            if(GameCommon.scrollDirection == 0)
            {
                if(GameCommon.backgroundSpriteIndex == 3)
                {
                }
                else
                {
                    GameCommon.backgroundSpriteIndex ++;
                    // Background layers restart at ±800, the starting x for the new stage.
                    background.transform.localPosition = new Vector3(800, 525, 0);
                    backgroundObject.transform.localPosition = new Vector3(800, 525, 0);
                }
            }
            else if(GameCommon.scrollDirection == 1)
            {
                if(GameCommon.backgroundSpriteIndex == 0)
                {
                }
                else
                {
                    GameCommon.backgroundSpriteIndex --;
                    background.transform.localPosition = new Vector3(-800, 525, 0);
                    backgroundObject.transform.localPosition = new Vector3(-800, 525, 0);
                }
            }
            GameCommon.storyRound ++;
            backgroundImage.sprite = backgroundSprite[GameCommon.backgroundSpriteIndex];
            // storyRound grows with every fade-out, so the object sprite array needs an entry for
            // each round that can be reached.
            backgroundObjectImage.sprite = backgroundObjectSprite[GameCommon.storyRound];
            GameCommon.isFadeInBackground = true;
        }
    }

    void SetAlpha()
    {
        fadeImage.color = new Color(red, green, blue, alfa);
    }

    public void Initialize()
    {
        backgroundImage.sprite = backgroundSprite[GameCommon.backgroundSpriteIndex];
        backgroundObjectImage.sprite = backgroundObjectSprite[GameCommon.storyRound];
    }

    public void Save(int backgroundSpriteIndex, int storyRound)
    {
        PlayerPrefs.SetInt(GameCommon._BackgroundSpriteIndex, backgroundSpriteIndex);
        PlayerPrefs.SetInt(GameCommon._StoryRound, storyRound);
        PlayerPrefs.Save();
    }
}
