/*
 * Reveals story comment lines one letter at a time in a UI text, and replaces them with a fixed
 * hint while bonus mode is on. It moves to the next line each time the total tap count reaches a
 * multiple of 30 while the title is hidden. The index of the next line is read from PlayerPrefs on
 * Awake and written back whenever a line is chosen, so progress survives restarts. The reveal is
 * timed by comparing Time.time with the moment the line was set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextScript : MonoBehaviour
{
    [SerializeField] GameObject title;
    [SerializeField] Text commentText;
    [SerializeField, Range(0.001f, 0.3f)] float intervalForCharacterDisplay = 0.05f;

    private int currentLine = 0;
    private float timeUntilDisplay = 0;
    /// <summary>
    /// Latch so a line advances only once per multiple of 30: it is cleared after advancing and set
    /// again once the count moves off the multiple.
    /// </summary>
    bool isShowText = true;
    string currentText = string.Empty;
    float timeElapsed = 1f;
    int lastUpdateCharacter = -1;
    /// <summary>
    /// Starts true so the first frame outside bonus mode clears the text once.
    /// </summary>
    bool isShowBonusText = true;

    void Awake()
    {
        Initialize();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GameCommon.isBonus)
        {
            isShowBonusText = true;
            commentText.text = "15秒くらい長押しできるよ！";
        }
        else
        {
            // Clears the hint only on the first frame after bonus ends, so the revealing line is
            // not wiped every frame, and has the current line revealed again.
            if (isShowBonusText)
            {
                isShowBonusText = false;
                commentText.text = string.Empty;
                lastUpdateCharacter = -1;
            }
            if (currentLine < StoryText.playCommentTexts.Length)
            {
                if (isShowText && !title.activeInHierarchy && GameCommon.totalTap % 30 == 0)
                {
                    // 次の行へ
                    SetNextLine();
                    isShowText = false;
                }
                else
                {
                    if(GameCommon.totalTap % 30 != 0)
                    {
                        isShowText = true;
                    }
                }
            }
            else
            {
                // Catches a saved index at or past the end of the array and restarts from the
                // first line.
                currentLine = 0;
                SetNextLine();
            }
            // Elapsed share of the reveal time, times the line length. For example, a 10-letter
            // line at 0.05 s per letter takes 0.5 s, so 0.25 s after SetNextLine gives 0.5 * 10 =
            // 5 letters.
            int displayCharacterCount = (int)(Mathf.Clamp01((Time.time - timeElapsed) / timeUntilDisplay) * currentText.Length);

            // Rewrites the text only when the visible count changes.
            if (displayCharacterCount != lastUpdateCharacter)
            {
                commentText.text = currentText.Substring(0, displayCharacterCount);
                lastUpdateCharacter = displayCharacterCount;
            }
        }
    }

    private void SetNextLine()
    {
        currentText = StoryText.playCommentTexts[currentLine];
        // Wraps to 0 after the last line, so the saved value is always the index of the line to
        // show next.
        if (currentLine + 1 < StoryText.playCommentTexts.Length)
        {
            currentLine++;
        }
        else
        {
            currentLine = 0;
        }
        Save(currentLine);
        timeUntilDisplay = currentText.Length * intervalForCharacterDisplay;
        timeElapsed = Time.time;
        // -1 makes the next Update write the text even when zero letters are due.
        lastUpdateCharacter = -1;
    }

    public void Initialize()
    {
        // A missing key gives 0, so a first run starts at the first line.
        currentLine =  PlayerPrefs.GetInt(GameCommon._PlayComment);
    }

    public void Save(int playComment)
    {
        PlayerPrefs.SetInt(GameCommon._PlayComment, playComment);
        PlayerPrefs.Save();
    }
}
