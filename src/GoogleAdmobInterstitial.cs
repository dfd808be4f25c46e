using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Google インタースティシャル広告.
/// </summary>
public class GoogleAdmobInterstitial : MonoBehaviour
{
    /// <summary>
    /// インタースティシャル広告ユニット名.
    /// </summary>
    [SerializeField]
    public string unit = "Story";

    /// <summary>
    /// インタースティシャル広告.
    /// </summary>
    private InterstitialAd interstitial;

    /// <summary>
    /// 広告ユニットID.
    /// </summary>
    private string adUnitId;

    /// <summary>
    /// ロードフラグ.
    /// </summary>
    private bool isLoaded;

    /// <summary>
    /// クローズフラグ.
    /// </summary>
    private bool isClosed;

    /// <summary>
    /// インタースティシャル初期化.
    /// </summary>
    private void Start()
    {
        InterstitialInit();
    }

    /// <summary>
    /// インタースティシャル.
    /// </summary>
    private void InterstitialInit()
    {
        switch (this.unit)
        {
            case "Story":
                adUnitId = this.DictionaryInterstitialAdUnitId();
                break;
            default:
                adUnitId = "unexpected_platform";
                break;
        }

        // インスタンス作成
        this.interstitial = new InterstitialAd(adUnitId);

        // イベント
        this.interstitial.OnAdLoaded += this.HandleOnAdLoaded;
        this.interstitial.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
        this.interstitial.OnAdOpening += this.HandleOnAdOpened;
        this.interstitial.OnAdClosed += this.HandleOnAdClosed;
        this.interstitial.OnAdLeavingApplication += this.HandleOnAdLeavingApplication;

        // リクエスト
        if (Debug.isDebugBuild)
        {
            AdRequest request = new AdRequest.Builder().Build();
            this.interstitial.LoadAd(request);
        }
        else
        {
            // 広告をリクエスト
            AdRequest request = new AdRequest.Builder().Build();
            this.interstitial.LoadAd(request);
        }
    }

    /// <summary>
    /// 破棄時にインタースティシャル広告を破棄.
    /// </summary>
    private void OnDestroy()
    {
        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }
    }

    /// <summary>
    /// 広告ユニットID.
    /// </summary>
    /// <returns>広告ユニットID.</returns>
    public string DictionaryInterstitialAdUnitId()
    {
        string id = "unexpected_platform";

#if UNITY_ANDROID
        if (Debug.isDebugBuild)
        {
            id = Common.Define.GOOGLE_ADMOB_ADUNITID_INTERSTITIAL_ANDROID_TEST;
        }
        else
        {
            id = Common.Define.GOOGLE_ADMOB_ADUNITID_INTERSTITIAL_ANDROID;
        }
#endif

        return id;
    }

    /// <summary>
    /// インタースティシャル広告表示.
    /// </summary>
    public void ShowInterstitialAds()
    {
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
    }

    /// <summary>
    /// インタースティシャルの状態.
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public bool GetInterstitialStatus(string str)
    {
        switch (str)
        {
            case "Close":
                return this.isClosed;
            case "Loaded":
                return this.isLoaded;
            default:
                return false;
        }
    }

    /// <summary>
    /// 広告ロードで実行するハンドラ.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
        this.isLoaded = true;
    }

    /// <summary>
    /// 広告ロード失敗で実行するハンドラ.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        this.isLoaded = false;
    }

    /// <summary>
    /// インタースティシャル広告表示するハンドラ.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleOnAdOpened(object sender, System.EventArgs args)
    {
    }

    /// <summary>
    /// インタースティシャル広告を閉じる時に実行するハンドラ.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        this.isClosed = true;
        this.interstitial.Destroy();

        GameCommon.isShowAdmob = false;
    }

    /// <summary>
    /// AdMobアプリ等から離脱する際で実行するハンドラ.
    /// </summary>
    /// <param name="sender">送信者.</param>
    /// <param name="args">引数.</param>
    public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {
    }
}
