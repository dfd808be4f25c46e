using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Google 動画広告.
/// </summary>
public class GoogleAdmobRewardVideo : MonoBehaviour
{
    /// <summary>
    /// 動画広告ユニット.
    /// </summary>
    [SerializeField]
    public string unit = "Bonus";

    /// <summary>
    /// 報酬型動画広告.
    /// </summary>
    private RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// 広告ユニットID.
    /// </summary>
    private string adUnitId = string.Empty;

    /// <summary>
    /// 動画終了フラグ.
    /// </summary>
    private bool isRewardVideoEnd = false;

    /// <summary>
    /// 動画クローズフラグ.
    /// </summary>
    private bool isRewardVideoClosed = false;

    /// <summary>
    /// ロードフラグ.
    /// </summary>
    private bool isLoaded = false;

    /// <summary>
    /// 報酬型動画広告初期化.
    /// </summary>
    private void Start()
    {
        RewardVideoInit();
    }

    /// <summary>
    /// 報酬型動画広告.
    /// </summary>
    public void SetRewardVideo()
    {
        RewardVideoInit();
    }

    /// <summary>
    /// 報酬型動画広告.
    /// </summary>
    private void RewardVideoInit()
    {
        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // ロード成功で実行するハンドラ
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;

        // ロード失敗で実行するハンドラ
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;

        // 動画広告を開いた時に実行するハンドラ
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;

        // 動画広告が開始された時に実行するハンドラ
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;

        // 動画広告のリワードを獲得した時に実行するハンドラ
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;

        // 動画広告を閉じる時に実行するハンドラ
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;

        // 動画広告からアプリを離脱する時に実行するハンドラ
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        RequestRewardBasedVideo();
    }

    /// <summary>
    /// 破棄時にハンドラを外す.
    /// </summary>
    private void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
        RewardBasedVideoAd.Instance.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;
        RewardBasedVideoAd.Instance.OnAdOpening -= this.HandleRewardBasedVideoOpened;
        RewardBasedVideoAd.Instance.OnAdStarted -= this.HandleRewardBasedVideoStarted;
        RewardBasedVideoAd.Instance.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        RewardBasedVideoAd.Instance.OnAdClosed -= this.HandleRewardBasedVideoClosed;
        RewardBasedVideoAd.Instance.OnAdLeavingApplication -= this.HandleRewardBasedVideoLeftApplication;
    }

    /// <summary>
    /// 広告ロード処理.
    /// </summary>
    public void RequestRewardBasedVideo()
    {
        switch (this.unit)
        {
            case "Bonus":
                this.adUnitId = BonusRewardVideoAdUnitId();
                break;
            default:
                this.adUnitId = "unexpected_platform";
                break;
        }
        // 前の動画の終了・クローズを持ち越さない
        this.isRewardVideoEnd = false;
        this.isRewardVideoClosed = false;
        AdRequest request = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, this.adUnitId);
    }

    /// <summary>
    /// 広告ユニットIDを返す.
    /// </summary>
    /// <returns>広告ユニットID.</returns>
    public string BonusRewardVideoAdUnitId()
    {
        string id = "unexpected_platform";

#if UNITY_ANDROID
        if (Debug.isDebugBuild)
        {
            id = Common.Define.GOOGLE_ADMOB_ADUNITID_REWARDVIDEO_ANDROID_TEST;
        }
        else
        {
            id = Common.Define.GOOGLE_ADMOB_ADUNITID_REWARDVIDEO_ANDROID_BONUS;
        }
#endif
        return id;
    }

    /// <summary>
    /// 動画広告ステータス.
    /// </summary>
    /// <param name="str">状態.</param>
    /// <returns></returns>
    public bool GetRewardVideoStatus(string str)
    {
        switch (str)
        {
            case "End":
                return this.isRewardVideoEnd;
            case "Close":
                return this.isRewardVideoClosed;
            case "Loaded":
                return this.isLoaded;
            default:
                return false;
        }
    }

    /// <summary>
    /// 動画広告表示.
    /// </summary>
    public void ShowRewardVideo()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
    }

    /// <summary>
    /// 報酬動画広告の読み込みが完了した時に実行するハンドラ.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
        this.isLoaded = true;
    }

    /// <summary>
    /// ロード失敗.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
        this.isLoaded = false;
    }

    /// <summary>
    /// 動画広告表示.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    /// <summary>
    /// 動画広告の再生が開始された時に実行するハンドラ.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    /// <summary>
    /// 動画を閉じる時に実行するハンドラ.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
        this.isRewardVideoClosed = true;

        GameCommon.isShowAdmob = false;
    }

    /// <summary>
    /// 動画広告のリワードを獲得した時に実行するハンドラ.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="args">The <see cref="GoogleMobileAds.Api.Reward"/> instance containing the event data.</param>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for " + amount.ToString() + " " + type);

        this.isRewardVideoEnd = true;
    }

    /// <summary>
    /// 動画広告からアプリを離脱する時に実行するハンドラ.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }
}
