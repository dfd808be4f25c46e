/// <summary>
/// Holds the settings the ad scripts read, plus an attribute whose constructor takes a type and
/// stores nothing. Common.Define has the AdMob app ids, debug and release ad unit ids for each
/// platform and ad type, three parallel arrays of app names and store ids, and the mutable
/// BANNER_FLG. The ad scripts choose between a _TEST id and a release id by Debug.isDebugBuild, and
/// only under UNITY_ANDROID. The banner script picks its app id at compile time by platform.
/// Common.AdjustSetting groups string tokens with double prices.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute {
	/// <summary>
	/// The argument is discarded, so the attribute carries no data at run time.
	/// </summary>
	public MonoPInvokeCallbackAttribute(System.Type type) {
	}
}

namespace Common
{
    public static class Define
    {
        //GoogleAdmob--------------------
        public const string GOOGLE_ADMOB_APPID_IOS = "YOUR_ADMOB_APP_ID_IOS";
        /// <summary>
        /// The banner script passes this to MobileAds.Initialize under UNITY_ANDROID and passes the
        /// iOS id under UNITY_IOS.
        /// </summary>
        public const string GOOGLE_ADMOB_APPID_ANDROID = "YOUR_ADMOB_APP_ID_ANDROID";
        //-------------------- テスト用
        public const string GOOGLE_ADMOB_ADUNITID_BANNER_IOS_TEST = "ca-app-pub-3940256099942544/2934735716";
        public const string GOOGLE_ADMOB_ADUNITID_BANNER_ANDROID_TEST = "ca-app-pub-3940256099942544/6300978111";
        public const string GOOGLE_ADMOB_ADUNITID_INTERSTITIAL_IOS_TEST = "ca-app-pub-3940256099942544/4411468910";
        /// <summary>
        /// GoogleAdmobInterstitial uses this in a debug Android build; a release Android build uses
        /// GOOGLE_ADMOB_ADUNITID_INTERSTITIAL_ANDROID.
        /// </summary>
        public const string GOOGLE_ADMOB_ADUNITID_INTERSTITIAL_ANDROID_TEST = "ca-app-pub-3940256099942544/1033173712";
        public const string GOOGLE_ADMOB_ADUNITID_REWARDVIDEO_IOS_TEST = "ca-app-pub-3940256099942544/1712485313";
        public const string GOOGLE_ADMOB_ADUNITID_REWARDVIDEO_ANDROID_TEST = "ca-app-pub-3940256099942544/5224354917";
        //-------------------- 本番 
        public const string GOOGLE_ADMOB_ADUNITID_BANNER_IOS = "YOUR_ADMOB_BANNER_IOS_ID";				   
        public const string GOOGLE_ADMOB_ADUNITID_INTERSTITIAL_IOS = "YOUR_ADMOB_INTERSTITIAL_IOS_ID";			   
        public const string GOOGLE_ADMOB_ADUNITID_REWARDVIDEO_IOS_BONUS = "YOUR_ADMOB_REWARDVIDEO_IOS_ID";
        public const string GOOGLE_ADMOB_ADUNITID_BANNER_ANDROID = "YOUR_ADMOB_BANNER_ANDROID_ID";			
        public const string GOOGLE_ADMOB_ADUNITID_INTERSTITIAL_ANDROID = "YOUR_ADMOB_INTERSTITIAL_ANDROID_ID";		
        public const string GOOGLE_ADMOB_ADUNITID_REWARDVIDEO_ANDROID_BONUS = "YOUR_ADMOB_REWARDVIDEO_ANDROID_ID";

        //GameCenter--------------------
        public const string GAMECENTER_LEADERBOARD_ID = "YOUR_GAMECENTER_LEADERBOARD_ID";

        //--------------------
        public static readonly string[] APP_NAMES =
        {
            "itta",
            "otogami",
            "firejump",
            "onelittlebird",
            "balloonjourney"
        };

        //--------------------
        public static readonly int[] APP_ITUNES_STORE_IDS =
        {
            1136117511,
            1173812185,
            1389698025,
            1413650083,
            1433479502
        };

        //--------------------
        public static readonly string[] APP_GOOGLE_PLAY_STORE_IDS =
        {
            "jp.co.daltalin.itta",
            "jp.co.daltalin.otogami",
            "jp.co.daltalin.firejump",
            "jp.co.daltalin.onelittlebird",
            "com.daltalin.ballontrip"
        };

        /// <summary>
        /// This is shared static state. It starts true, and GoogleAdmobBanner.RequestBanner sets it
        /// to false before building its view and returns early once it is false. As a result, only
        /// the first banner request in the process creates a BannerView, and later banner
        /// components skip theirs.
        /// </summary>
        public static bool BANNER_FLG = true;
    }

    public static class AdjustSetting
    {
        public static string admobInterstitialID = "YOUR_ADJUST_INTERSTITIAL_TOKEN";
        public static string admobRewardID = "YOUR_ADJUST_REWARD_TOKEN";
        public static double admobInterstitialPrice = 0.5;
        public static double admobRewardPrice = 1;

        public static string playSecondID = "YOUR_ADJUST_PLAY_SECOND_TOKEN";
        public static string playEndingID = "YOUR_ADJUST_PLAY_ENDING_TOKEN";

        public static string openGameCenterID = "YOUR_ADJUST_OPEN_GAMECENTER_TOKEN";
    }
}
