/*
 * Holds the game's state in static fields so scripts share it without references: GameController
 * and EventFadeScript coordinate fades, story events, ads and bonuses by setting and clearing
 * these flags in their Update loops. The string constants are PlayerPrefs keys; if a key is
 * changed, reads return the default instead of earlier saved values.
 */
using UnityEngine;



public class GameCommon : MonoBehaviour
{

    // ◆各変数定義 開始◆-----------------------------
    // 保存値(Key)
    public const string _PlaySecond = "PlaySecond_12";
    public const string _TotalTap = "TotalTap_12";
    public const string _Coin = "Coin_12";
    public const string _FlyBestTime = "FlyBestTime_12";
    public const string _FlyBestTimeText = "FlyBestTimeText_12";
    public const string _StoryRound = "StoryRound_12";
    public const string _StoryNumber = "StoryNumber_12";
    public const string _ScrollDirection = "ScrollDirection_12";
    public const string _BackgroundSpriteIndex = "BackgroundSpriteIndex_12";
    public const string _BackgroundPoint = "BackgroundPoint_12";
    public const string _BackgroundObjectPoint = "BackgroundObjectPoint_12";
    public const string _Road1Point = "Road1Point_12";
    public const string _Road2Point = "Road2Point_12";
    public const string _Pole1Point = "Pole1Point_12";
    public const string _Pole2Point = "Pole2Point_12";
    public const string _PlayComment = "PlayComment_12";

	static public bool isCheckAdMobInterstitial;
    /// <summary>
    /// These start true, so GameController creates an interstitial and tries to show it on its
    /// first Update.
    /// </summary>
    static public bool isInstantiateAdMobInterstitial = true;
    static public bool isShowAdMobInterstitial = true;

    static public bool isShowAdMobReward;
    static public bool isInstantiateAdMobReward = true;
    static public bool isCheckAdMobReward = true;
    static public bool isShowRewardBox;

	static public bool isBonus;
	static public bool isLongTap;

	static public bool isShowAdmob;
	
	static public int coin;

	// タップ数
	static public int activeTap;
    static public int totalTap;
	static public float flyBestTime;
	static public string flyBestTimeText;

	// 最大タップ数超過時にストーリー・イベント処理
    static public bool isStartEventText;
    static public bool isShowEventSelect;
    static public bool isReset;
    static public bool isSaveStory;
    static public bool isShowEvent;
    static public bool isFadeInEvent;
    static public bool isFadeOutEvent;
    static public bool isUpMeter;

    // ストーリー
    static public int storyRound;
    static public int storyNumber;
	
	// 最大出力タップ数
    static public long storyMaxTap = 12000;
    /// <summary>
    /// Background stages change at multiples of 3000 that are not multiples of 12000, which gives
    /// three changes per story segment.
    /// </summary>
    static public long stageMaxTap = 3000;
	
	// 背景画面スクロール方向
    static public int scrollDirection;

    // 背景ステージフェード成分
    static public bool isFadeOutBackground;
    static public bool isFadeInBackground;
    static public bool isAbleScrollBalloon;

    static public int backgroundSpriteIndex;
	
    static public bool isChangeStageObject;
    static public bool isShowTitle = true;
}
