/*
 * Types out story dialogue in English and Japanese side by side, one character at a time, each
 * language at its own speed. The scene is picked by the shared GameCommon.storyNumber, and a local
 * counter steps through its lines in StoryText. Update starts a scene when shared flags ask for
 * one, reveals text in proportion to elapsed time, and pulses a next button once both texts are
 * complete. TapNext, the Select handlers and TapFin change the story number and set fade and
 * display flags in GameCommon; other code reads those flags and acts on them.
 */
using UnityEngine;
using UnityEngine.UI;
using com.adjust.sdk;

public class StoryScript : MonoBehaviour {
	[SerializeField]
	private Sprite[] backgroundSprite;

	[SerializeField]
	private Image backgroundImage;

	[SerializeField]
	private GameObject storyEventsPop;

	[SerializeField]
	private GameObject storyEventsFin;

	[SerializeField]
	private Text personText;

	[SerializeField]
	private Text englishText;

	[SerializeField]
	private Text japaneseText;

	private float timeUntilEnglishDisplay = 0;

	private float timeUntilJapaneseDisplay = 0;

	/// <summary>
	/// Starting at 1 with zero durations keeps both completion checks false until one second of
	/// game time has passed, so the next button stays hidden before the first line.
	/// </summary>
	private float timeElapsed = 1f;

	[SerializeField]
	[Range(0.001f, 0.3f)]
	private float intervalForEnglishCharacterDisplay = 0.05f;

	[SerializeField]
	[Range(0.001f, 0.3f)]
	private float intervalForJapaneseCharacterDisplay = 0.05f;

	private string currentEnglishText = string.Empty;

	private string currentJapaneseText = string.Empty;

	private int currentLine = 0;

	/// <summary>
	/// -1 never equals a real character count, so the first Update after a new line always redraws
	/// both texts.
	/// </summary>
	private int lastUpdateEnglishCharacter = -1;

	private int lastUpdateJapaneseCharacter = -1;

	public bool IsCompleteEnglishDisplayText{
		get{
			// The line counts as complete once its reveal time, measured from when it started, has
			// passed; 20 characters at 0.05 s each finish 1 s after the start.
			return Time.time > timeElapsed + timeUntilEnglishDisplay;
		}
	}

	public bool IsCompleteJapaneseDisplayText{
		get{
			return Time.time > timeElapsed + timeUntilJapaneseDisplay;
		}
	}
	
	[SerializeField]
	private GameObject nextStoryButtonImageObj;

	[SerializeField]
	private Image nextStoryButtonImage;

	private float alphaTime = 0;

	public float alphaSpeed = 1;

	private void Start() {
		backgroundImage.sprite = backgroundSprite[GameCommon.storyNumber];
	}

	private void Update() {
		// The flag is cleared below, so a scene starts only once per request instead of calling
		// SetNextLine every frame.
		if (storyEventsPop.activeInHierarchy && GameCommon.isStartEventText) {
			SetNextLine();
			storyEventsFin.SetActive(false);
			// The sprite is set again here because storyNumber may have changed since Start.
			backgroundImage.sprite = backgroundSprite[GameCommon.storyNumber];

			GameCommon.isStartEventText = false;
		}

		if (IsCompleteEnglishDisplayText && IsCompleteJapaneseDisplayText) {
			nextStoryButtonImageObj.SetActive(true);
			nextStoryButtonImage.color = GetAlphaColor(nextStoryButtonImage.color);
		} else {
			nextStoryButtonImageObj.SetActive(false);
		}

		// This is the fraction of the line's reveal time used so far, clamped to 0..1; 0.5 s into
		// a 1 s line gives 0.5.
		var englishElapsedTimeRate = Mathf.Clamp01((Time.time - timeElapsed) / timeUntilEnglishDisplay);
		var japaneseElapsedTimeRate = Mathf.Clamp01((Time.time - timeElapsed) / timeUntilJapaneseDisplay);

		// The cast truncates, so 0.5 × 20 characters shows 10, and the last character appears only
		// when the rate reaches 1.
		var englishDisplayCharacterCount = (int)(englishElapsedTimeRate * currentEnglishText.Length);
		var japaneseDisplayCharacterCount = (int)(japaneseElapsedTimeRate * currentJapaneseText.Length);

		// Skipping frames where neither count changed avoids building substrings and reassigning
		// UI text every frame.
		if (englishDisplayCharacterCount != lastUpdateEnglishCharacter || japaneseDisplayCharacterCount != lastUpdateJapaneseCharacter) {
			englishText.text = currentEnglishText.Substring(0, englishDisplayCharacterCount);
			japaneseText.text = currentJapaneseText.Substring(0, japaneseDisplayCharacterCount);

			lastUpdateEnglishCharacter = englishDisplayCharacterCount;
			lastUpdateJapaneseCharacter = japaneseDisplayCharacterCount;
		}
	}

	/// <summary>
	/// currentLine must be a valid index for this story. TapNext checks this first, while the
	/// Update path relies on the handlers having reset currentLine to 0.
	/// </summary>
	private void SetNextLine() {
		personText.text = StoryText.storyPersonTexts[GameCommon.storyNumber][currentLine];

		currentEnglishText = StoryText.storyEnglishTexts[GameCommon.storyNumber][currentLine];
		currentJapaneseText = StoryText.storyJapaneseTexts[GameCommon.storyNumber][currentLine];

		timeUntilEnglishDisplay = currentEnglishText.Length * intervalForEnglishCharacterDisplay;
		timeUntilJapaneseDisplay = currentJapaneseText.Length * intervalForJapaneseCharacterDisplay;

		// Restarting the clock drops both reveal rates back to zero.
		timeElapsed = Time.time;

		currentLine++;

		lastUpdateEnglishCharacter = -1;
		lastUpdateJapaneseCharacter = -1;
	}

	public void TapNext() {
		// Taps are ignored during a fade-out or while either language is still typing.
		if (!GameCommon.isFadeOutEvent && IsCompleteEnglishDisplayText && IsCompleteJapaneseDisplayText) {
			if (currentLine < StoryText.storyEnglishTexts[GameCommon.storyNumber].GetLength(0) && currentLine < StoryText.storyJapaneseTexts[GameCommon.storyNumber].GetLength(0)) {
				SetNextLine();
			} else {
				// Stories 0 and 1 go to 2. Stories 2 to 5 each add one and raise the round, so 5
				// leads to 6. Story 6 opens the choice menu, and 7 to 13 show the finish panel.
				switch (GameCommon.storyNumber) {
				case 0:
				case 1:
					currentLine = 0;
					GameCommon.storyNumber = 2;
					GameCommon.isFadeOutEvent = true;
					GameCommon.isShowEvent = false;
					break;
				case 2:
				case 3:
				case 4:
				case 5:
					currentLine = 0;
					GameCommon.storyRound++;
					GameCommon.isChangeStageObject = true;
					GameCommon.storyNumber++;
					GameCommon.isFadeOutEvent = true;
					GameCommon.isShowEvent = false;
					break;
				// currentLine is left unchanged here; the Select handlers reset it when a choice
				// is made.
				case 6:
					GameCommon.isShowEventSelect = true;
					GameCommon.isShowEvent = true;
					GameCommon.isFadeOutEvent = true;
					break;
				case 7:
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
					storyEventsFin.SetActive(true);
					break;
				default:
					break;
				}
			}
		}
	}

	/// <summary>
	/// Select1 to Select4, Select6 and Select7 map to stories 7 to 10, 12 and 13. Each is ignored
	/// while any fade runs.
	/// </summary>
	public void Select1() {
		if (!GameCommon.isFadeOutEvent && !GameCommon.isFadeInEvent) {
			currentLine = 0;
			GameCommon.storyNumber = 7;
			GameCommon.isShowEventSelect = false;
			GameCommon.isShowEvent = true;
			GameCommon.isFadeOutEvent = true;
		}
	}

	public void Select2() {
		if (!GameCommon.isFadeOutEvent && !GameCommon.isFadeInEvent) {
			currentLine = 0;
			GameCommon.storyNumber = 8;
			GameCommon.isShowEventSelect = false;
			GameCommon.isShowEvent = true;
			GameCommon.isFadeOutEvent = true;
		}
	}

	public void Select3() {
		if (!GameCommon.isFadeOutEvent && !GameCommon.isFadeInEvent) {
			currentLine = 0;
			GameCommon.storyNumber = 9;
			GameCommon.isShowEventSelect = false;
			GameCommon.isShowEvent = true;
			GameCommon.isFadeOutEvent = true;
		}
	}

	public void Select4() {
		if (!GameCommon.isFadeOutEvent && !GameCommon.isFadeInEvent) {
			currentLine = 0;
			GameCommon.storyNumber = 10;
			GameCommon.isShowEventSelect = false;
			GameCommon.isShowEvent = true;
			GameCommon.isFadeOutEvent = true;
		}
	}

	public void Select5() {
		// This choice needs at least 10000 coins, which are deducted and saved to PlayerPrefs
		// before the story switches.
		if (GameCommon.coin >= 10000 && !GameCommon.isFadeOutEvent && !GameCommon.isFadeInEvent) {
			GameCommon.coin -= 10000;
			PlayerPrefs.SetInt(GameCommon._Coin, GameCommon.coin);
			PlayerPrefs.Save();
			currentLine = 0;
			GameCommon.storyNumber = 11;
			GameCommon.isShowEventSelect = false;
			GameCommon.isShowEvent = true;
			GameCommon.isFadeOutEvent = true;
		}
	}

	public void Select6() {
		if (!GameCommon.isFadeOutEvent && !GameCommon.isFadeInEvent) {
			currentLine = 0;
			GameCommon.storyNumber = 12;
			GameCommon.isShowEventSelect = false;
			GameCommon.isShowEvent = true;
			GameCommon.isFadeOutEvent = true;
		}
	}

	public void Select7() {
		if (!GameCommon.isFadeOutEvent && !GameCommon.isFadeInEvent) {
			currentLine = 0;
			GameCommon.storyNumber = 13;
			GameCommon.isShowEventSelect = false;
			GameCommon.isShowEvent = true;
			GameCommon.isFadeOutEvent = true;
		}
	}

	/// <summary>
	/// Returns to story 1 with the round and background index at zero, asks for a reset and reports
	/// the ending through Adjust.
	/// </summary>
	public void TapFin() {
		if (!GameCommon.isFadeOutEvent && !GameCommon.isFadeInEvent) {
			currentLine = 0;
			GameCommon.storyRound = 0;
			GameCommon.isChangeStageObject = true;
			GameCommon.storyNumber = 1;
			GameCommon.backgroundSpriteIndex = 0;
			GameCommon.isFadeOutEvent = true;
			GameCommon.isShowEvent = true;
			GameCommon.isReset = true;
			/* com.adjust */
			AdjustEvent adjustEvent = new AdjustEvent (Common.AdjustSetting.playEndingID);
			Adjust.trackEvent (adjustEvent);
		}
	}

	private Color GetAlphaColor(Color color) {
		// The phase grows by 5 × alphaSpeed radians per second.
		alphaTime += Time.deltaTime * 5f * alphaSpeed;
		// The sine is mapped from −1..1 to alpha 0..1; at alphaSpeed 1 one full pulse takes about
		// 1.26 s (2π/5).
		color.a = Mathf.Sin(alphaTime) * 0.5f + 0.5f;
		return color;
	}
}
