/*
 * Runs the tap game. It loads saved progress in Awake, counts taps in GameAction, and turns
 * tap-count milestones into GameCommon flags that start background fades, story-event fades and
 * interstitial ads. Update polls those flags every frame to create, show and recreate ad objects,
 * to show the reward box when a reward video is ready, and to run the timed bonus, during which a
 * held tap counts on every frame. Coroutines detect ad loading and closing by polling the ad
 * components every 0.1 seconds, with a five-second limit while waiting for a load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.SocialPlatforms;

public class GameController : MonoBehaviour
{
    // スプラッシュ画面破棄後にタップゲーム開始
    private bool isFinishedSplashScreenAndPassedUpdate;

    // 広告コンポーネント
    [SerializeField]
    GameObject googleAdmobInterstitialPrefab;
    GoogleAdmobInterstitial googleAdmobInterstitial;
    GameObject interstitial;

    // 報酬広告コンポーネント
    [SerializeField]
    GameObject rewardBox;
    [SerializeField]
    GameObject googleAdmobRewardVideoPrefab;
    GoogleAdmobRewardVideo googleAdmobRewardVideo;
    GameObject reward;
    
    /// <summary>
    /// Set by the load-check coroutines and read right after they are started; each is true only
    /// while the ad component reports Loaded.
    /// </summary>
    bool RewardVideoFlg;
	bool IniterstitialFlg;

    // 全体処理コンポーネント
    [SerializeField]
    GameObject title;

    // テキスト設定
    [SerializeField]
	Text totalTapText;

    [SerializeField]
    Text storyIndexText;
    [SerializeField]
    Text storyTitleText;

    [SerializeField]
    Text coinText;

    // コインボーナス用セット
    [SerializeField]
    GameObject bonusPop;
	[SerializeField]
    Button rewardShowButton;
	[SerializeField]
    Button rewardExitButton;
	/// <summary>
	/// Seconds elapsed in the current bonus; reset to 0 when the bonus ends.
	/// </summary>
	float bonusTime = 0f;


    // ◆タイトル初期化処理◆-------------------------
    private void Awake()
    {
        // コントローラー保存データ読み込み
        Initialize();
    }
    
    // Start is called before the first frame update
    void Start()
    {
        // 60fpsカクツキ解消
        Application.targetFrameRate = 60;

        // GameCenter認証
        GameCenter.GameCenterAuth.Auth();

        // 保存データ初期化
        totalTapText.text = GameCommon.totalTap.ToString("N0");
        // storyNumber indexes the text arrays directly, so a saved number beyond their length
        // throws here.
        storyIndexText.text = StoryText.storyIndexTexts[GameCommon.storyNumber];
        storyTitleText.text = StoryText.storyTitleTexts[GameCommon.storyNumber];

        // Adjustプレイ時間計測セット
        int sesion = PlayerPrefs.GetInt(GameCommon._PlaySecond);
        // Counts launches under the _PlaySecond key: the first launch stores 1, the second reaches
        // 2 and sends the Adjust event, and later launches send nothing.
        sesion++;
        if (sesion == 2){
            // セッション数2でプレイ時間計測
            com.adjust.sdk.AdjustEvent adjustEvent = new com.adjust.sdk.AdjustEvent(Common.AdjustSetting.playSecondID);
            com.adjust.sdk.Adjust.trackEvent(adjustEvent);
        }

        PlayerPrefs.SetInt(GameCommon._PlaySecond, sesion);
        PlayerPrefs.Save();
        // Adjust適用終了-------------------

    }

    // Update is called once per frame
    void Update()
    {
        SplashCheck();
        
        coinText.text = GameCommon.coin.ToString();

        // 更新
        if (!GameCommon.isShowEvent)
        {
            // These texts are left unchanged while an event shows and are refreshed every frame
            // otherwise.
            storyIndexText.text = StoryText.storyIndexTexts[GameCommon.storyNumber];
            storyTitleText.text = StoryText.storyTitleTexts[GameCommon.storyNumber];
        }

        if (GameCommon.isInstantiateAdMobInterstitial)
        {
            // インタースティシャル広告Instance化
            interstitial = Instantiate(googleAdmobInterstitialPrefab, new Vector3(0, 0, 0), Quaternion.identity);
            googleAdmobInterstitial = interstitial.GetComponent<GoogleAdmobInterstitial>();
            GameCommon.isInstantiateAdMobInterstitial = false;

        }
        if (GameCommon.isShowAdMobInterstitial)
        {
            // インタースティシャル広告Show
            IniterstitialFlg = false;
            // StartCoroutine runs the check up to its first yield at once, so IniterstitialFlg is
            // already true when Interstitial reads it only if the ad reported Loaded on that first
            // poll.
            StartCoroutine("IniterstitialStatusCheckLoad");

            Interstitial();
            GameCommon.isShowAdMobInterstitial = false;
            // Requests a fresh interstitial object on the next Update, since each one is destroyed
            // after being shown or skipped.
            GameCommon.isInstantiateAdMobInterstitial = true;
            
        }

        // 報酬広告Instance
        if (GameCommon.isInstantiateAdMobReward)
        {
            reward = Instantiate(googleAdmobRewardVideoPrefab, new Vector3(0, 0, 0), Quaternion.identity);
            googleAdmobRewardVideo = reward.GetComponent<GoogleAdmobRewardVideo>();
            GameCommon.isInstantiateAdMobReward = false;
        }
        
        if (GameCommon.isShowAdMobReward)
        {
            Reward();
            GameCommon.isShowAdMobReward = false;
            // 表示中の広告は閉じた後に作り直す
            GameCommon.isInstantiateAdMobReward = !GameCommon.isShowAdmob;

        }
        if (!GameCommon.isBonus && GameCommon.isShowRewardBox)
        {
			// 報酬広告準備完了
            RewardVideoFlg = false;
            // As with the interstitial, the first poll runs synchronously, so the RewardVideoFlg
            // test just below sees whether the video is loaded right now.
            StartCoroutine("RewardVideoStatusCheckLoad");

            if (RewardVideoFlg)
            {
                rewardBox.SetActive(true);

                StartCoroutine(ButtonCoroutine(rewardShowButton, rewardExitButton)); //全てのボタンを押せなくする
            }
			else
			{
                rewardBox.SetActive(false);
			}
        }
        else
        {
			// 報酬広告表示解除
            rewardBox.SetActive(false);
		}


		// ボーナス処理
		if (GameCommon.isBonus)
		{
			if (GameCommon.isLongTap)
			{
				// While the tap is held during a bonus, each frame counts as a tap, up to 60 per
				// second.
				GameAction();
			}
			
			bonusTime += Time.deltaTime;
			
			// Whole seconds mod 60. The bonus ends once this exceeds 15: for example, bonusTime
			// 16.01 gives 16 and clears isBonus, so a bonus lasts about 16 seconds.
			int showTime = (int)bonusTime % 60;
			
			if (showTime > 15)
			{
				bonusTime = 0;
				GameCommon.isBonus = false;
			}
		}
    }

    // ◆タイトルタップ◆---------------------------
    public void TapTitle()
    {
        // スプラッシュ画面終了後にタップ処理
        if (isFinishedSplashScreenAndPassedUpdate)
        {
            title.SetActive(false);
            GameCommon.isShowTitle = false;

            // Also true at totalTap 0, so a new player's first title tap starts the opening story
            // event, as do 12000, 24000 and so on.
            if(GameCommon.totalTap % GameCommon.storyMaxTap == 0)
            {
                GameCommon.isFadeOutEvent = true;
                GameCommon.isShowEvent = true;
            }
        }
    }
    
    // ◆報酬広告表示◆---------------------------
    public void TapRewardBox(){
		GameCommon.isShowAdMobReward = true;
	}

    // ◆ゲームタップ◆---------------------------
    public void TapGame()
    {
        GameAction();
    }
	public void TapGameDown()
    {
        GameCommon.isLongTap = true;
		
    }
	public void TapGameUp()
    {
        GameCommon.isLongTap = false;
    }
	
    public void GameAction(){
        // ストーリー・イベント中はタップ処理を行わない
        if (GameCommon.isFadeOutEvent == false && GameCommon.isFadeInEvent == false)
        {
            // タップ可能状態
            GameCommon.isUpMeter = true;

            // 総タップ数に加算
            GameCommon.activeTap += 1;
            GameCommon.totalTap += 1;
            totalTapText.text = GameCommon.totalTap.ToString("N0");

            // Example: 3000, 6000 and 9000 start a background fade; 12000 is excluded here and
            // starts the story event below instead.
            if (GameCommon.totalTap % GameCommon.stageMaxTap == 0 && GameCommon.totalTap % GameCommon.storyMaxTap != 0)
            {
                GameCommon.isFadeOutBackground = true;
            }

            // 総タップ数と最大タップ出力数が等しい時
            if (GameCommon.totalTap % GameCommon.storyMaxTap == 0)
            {
                GameCommon.isFadeOutEvent = true;
                GameCommon.isShowEvent = true;
				// Ending the bonus and the long press stops per-frame taps from running on into
				// the event.
				GameCommon.isBonus = false;
				GameCommon.isLongTap = false;
            }
            // Outside a bonus, every 750th tap requests an interstitial, for example at 750, 1500
            // and 3000.
            if (!(GameCommon.isBonus) && GameCommon.totalTap % 750 == 0)
            {
                // インタースティシャル広告表示
                GameCommon.isShowAdMobInterstitial = true;
            }

            // Skipped while a background fade runs, including on the tap that just started one, so
            // that tap's count is saved by a later tap.
            if (!GameCommon.isFadeInBackground && !GameCommon.isFadeOutBackground)
            {
                Save(GameCommon.totalTap, GameCommon.storyNumber, GameCommon.storyRound);

                // GameCenterにスコア送信
                GameCenter.GameCenterAuth.ReportScore(GameCommon.totalTap);
            }

        }
    }
    // ◆---------------------------

    // ◆スプラッシュ画面終了判定◆---------------------------
    public void SplashCheck()
    {
        // Once true it stays true; TapTitle ignores taps until then.
        if (SplashScreen.isFinished)
        {
            isFinishedSplashScreenAndPassedUpdate = true;
        }
    }

    // ◆コントローラー保存データ読み込み◆
    public void Initialize()
    {
        // ストーリー
        GameCommon.storyNumber = PlayerPrefs.GetInt(GameCommon._StoryNumber);
        GameCommon.storyRound = PlayerPrefs.GetInt(GameCommon._StoryRound);
        GameCommon.backgroundSpriteIndex = PlayerPrefs.GetInt(GameCommon._BackgroundSpriteIndex);

        // 総タップ数
        GameCommon.totalTap = PlayerPrefs.GetInt(GameCommon._TotalTap);
        totalTapText.text = GameCommon.totalTap.ToString("N0");

        // ｺｲﾝ
        GameCommon.coin = PlayerPrefs.GetInt(GameCommon._Coin);
        coinText.text = GameCommon.coin.ToString();
	}

    // ◆コントローラー系統セーブ◆
    // 総タップ数・ストーリーを保存
    public void Save(int totalTap, int storyNumber, int storyRound)
    {
        // Story fields are written once after EventFadeWait raises isSaveStory; total taps are
        // written on every call.
        if (GameCommon.isSaveStory)
        {
            GameCommon.isSaveStory = false;
            PlayerPrefs.SetInt(GameCommon._StoryRound, storyRound);
            PlayerPrefs.SetInt(GameCommon._StoryNumber, storyNumber);
        }

        PlayerPrefs.SetInt(GameCommon._TotalTap, totalTap);
        PlayerPrefs.Save();
    }


    // ◆コイン獲得後exitボタン◆---------------------------
    public void OnClickExitBonus()
    {
        // Destroying the reward object and raising the flag makes Update create a new one on the
        // next frame.
        Destroy(reward);
        GameCommon.isInstantiateAdMobReward = true;
    }

	// ◆コインボーナス広告表示◆---------------------------
	public void OnClickShowReward(){
		GameCommon.isShowAdMobReward = true;
	}

	// ◆インタースティシャル広告ロジック◆---------------------------
    public void Interstitial()
    {
        // When offline, the object is dropped without being shown; Update has already requested a
        // replacement.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Destroy(interstitial);
            return;
        }else{
            if (IniterstitialFlg)
            {
                // Adjust広告IDセット
                com.adjust.sdk.AdjustEvent adjustEvent = new com.adjust.sdk.AdjustEvent(Common.AdjustSetting.admobInterstitialID);
                adjustEvent.setRevenue(Common.AdjustSetting.admobInterstitialPrice, "JPY"); // Eventの金額をセット
                com.adjust.sdk.Adjust.trackEvent(adjustEvent);
                // Adjust広告IDセット終了-------------------

                StartCoroutine(IniterstitialStatusCheck());
				GameCommon.isShowAdmob = true;
                googleAdmobInterstitial.ShowInterstitialAds();
            }else{
                Destroy(interstitial);
            }
        }
    }

    // インステ表示終了判定チェック
    private IEnumerator IniterstitialStatusCheck()
    {
        // 表示した広告を見る(次の広告は表示の次のフレームで作られる)
        GoogleAdmobInterstitial shownInterstitial = googleAdmobInterstitial;
        GameObject shownObject = interstitial;
        while (true)
        {
            if (shownInterstitial.GetInterstitialStatus("Close"))
            {
                Destroy(shownObject);
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    private IEnumerator IniterstitialStatusCheckLoad()
    {
        bool flg = true;
        // After five seconds the lambda clears flg, which ends the loop with IniterstitialFlg
        // still false; the loop also ends early once the ad reports Loaded.
        StartCoroutine(Utiles.DelayMethod(5.0f, () =>
        {
			// 広告表示せずタップ終了
            flg = false;
          return;
        }));

        while (flg)
        {
			// 広告表示できるまでロード
            if (googleAdmobInterstitial.GetInterstitialStatus("Loaded"))
            {
                IniterstitialFlg = true;
                break;
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    // ◆報酬広告ロジック◆---------------------------
    public void Reward()
    {
        // Same pattern as Interstitial: offline or not loaded destroys the object, while showing
        // starts the close watcher first.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Destroy(reward);
            return;
        }else if (RewardVideoFlg){
            StartCoroutine(RewardVideoStatusCheck());
			GameCommon.isShowAdmob = true;
            googleAdmobRewardVideo.ShowRewardVideo();
        }else{
            Destroy(reward);
        }
    }

    // 報酬広告の表示終了判定チェック
    private IEnumerator RewardVideoStatusCheck()
    {
        while (true)
        {
            if (googleAdmobRewardVideo.GetRewardVideoStatus("Close"))
            {
                // End is checked only after Close: a closed ad that also reached End reports
                // revenue and grants the bonus, while one without End only resets for a new ad.
                if (googleAdmobRewardVideo.GetRewardVideoStatus("End"))
                {
                    // Adjust広告IDセット
                    com.adjust.sdk.AdjustEvent adjustEvent = new com.adjust.sdk.AdjustEvent(Common.AdjustSetting.admobRewardID);
                    adjustEvent.setRevenue(Common.AdjustSetting.admobRewardPrice, "JPY"); // Eventの金額をセット
                    com.adjust.sdk.Adjust.trackEvent(adjustEvent);
                    // Adjust広告IDセット終了-------------------

                    GameCommon.isBonus = true;
                    GameCommon.isInstantiateAdMobReward = true;
                    GameCommon.isShowRewardBox = false;
                    Destroy(reward);
                    break;
                }
                GameCommon.isInstantiateAdMobReward = true;
                GameCommon.isShowRewardBox = false;
                Destroy(reward);
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    // 報酬広告準備完了チェック
    private IEnumerator RewardVideoStatusCheckLoad()
    {
        bool flg = true;
        StartCoroutine(Utiles.DelayMethod(5.0f, () =>
        {
            // 広告表示せずタップ終了
            flg = false;
            return;
        }));

        // Unlike the interstitial check, this loop keeps polling for the full five seconds and can
        // set RewardVideoFlg back to false.
        while (flg)
        {
			// 広告表示できるまでロード
            if (googleAdmobRewardVideo.GetRewardVideoStatus("Loaded"))
            {
                RewardVideoFlg = true;
            }else{
                RewardVideoFlg = false;
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    // 報酬広告表示後に操作ボタンを更新する
    private IEnumerator ButtonCoroutine(Button Action, Button Exit)
    {

        Action.interactable = false;
        Exit.interactable = false;

        yield return new WaitForSeconds(0.8f);

        Action.interactable = true;
        Exit.interactable = true;
    }
}
