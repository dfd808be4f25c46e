/*
 * Platform-side access to one loaded custom template ad: its template id, its text and image
 * assets looked up by asset name, and reporting of clicks and impressions.
 */
namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    // Client interface for a custom native template ad.
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }
}
