using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// GoogleAdmob バナー.
/// </summary>
public class GoogleAdmobBanner : MonoBehaviour
{
    /// <summary>
    /// バナーID.
    /// </summary>
    private string adUnitId;

    /// <summary>
    /// バナー初期化.
    /// </summary>
    public void Start()
    {
#if UNITY_IOS
        var appId = Common.Define.GOOGLE_ADMOB_APPID_IOS;
#elif UNITY_ANDROID
        var appId = Common.Define.GOOGLE_ADMOB_APPID_ANDROID;
#else
        string appId = "unexpected_platform";
#endif

        // AdMob SDK を初期化
        MobileAds.Initialize(appId);

        // リクエスト
        this.RequestBanner();
    }

    private AdRequest request;
    private BannerView bannerView;

    /// <summary>
    /// バナー.
    /// </summary>
    private void RequestBanner()
    {
        if (Common.Define.BANNER_FLG == false)
        {
            return;
        }
        else
        {
            Common.Define.BANNER_FLG = false;
        }
        
        //----------切り替え----------
        if (Debug.isDebugBuild)
        {
            adUnitId = Common.Define.GOOGLE_ADMOB_ADUNITID_BANNER_ANDROID_TEST;
        }
        else
        {
            adUnitId = Common.Define.GOOGLE_ADMOB_ADUNITID_BANNER_ANDROID;
        }

        // 広告ロードのためのリクエストを作る
        this.bannerView =
            new BannerView(this.adUnitId, AdSize.Banner, AdPosition.Bottom);

        // 広告の読み込みが完了もしくは失敗した時に実行するハンドラを登録する
        this.bannerView.OnAdLoaded += this.HandleOnAdLoaded;
        this.bannerView.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
        this.bannerView.OnAdOpening += this.HandleOnAdOpened;
        this.bannerView.OnAdClosed += this.HandleOnAdClosed;
        this.bannerView.OnAdLeavingApplication += this.HandleOnAdLeavingApplication;

        // Call the appropriate LoadAd() method. 
        if (Debug.isDebugBuild)
        {
            this.request = new AdRequest.Builder()
                .AddTestDevice("YOUR_TEST_DEVICE_ID")
                .Build();
        }
        else
        {
            this.request = new AdRequest.Builder().Build();
        }

        // 広告ロードのリクエスト
        this.bannerView.LoadAd(request);
    }

    /// <summary>
    /// 広告読み込み完了に実行するハンドラ.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    /// <summary>
    /// 広告読み込み失敗に実行するハンドラ.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    /// <summary>
    /// 広告表示時に実行するハンドラ.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleOnAdOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    /// <summary>
    /// 広告を閉じる時に実行するハンドラ.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    /// <summary>
    /// AdMobアプリ等から離脱する時に実行するハンドラ.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeavingApplication event received");
    }

    /// <summary>
    /// バナー削除.
    /// </summary>
    public void BannerViewDestory()
    {
        this.bannerView.Destroy();
    }
}
