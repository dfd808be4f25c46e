/*
 * Draws the story progress gauge: each frame it sets the image fill from the taps made since the
 * last story milestone, rising for scroll direction 0 and falling for direction 1. Any other
 * direction value leaves the fill unchanged.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class GaugeBarScript : MonoBehaviour
{
    [SerializeField]
    Image gaugeBarImage; // ゲージバーのイメージ

    public float gaugeBarFillAmount = 0; // ゲージバーの値

    // ゲージバーの初期化
    private void Start()
    {
        if (GameCommon.scrollDirection == 0)
        {
            // Example: totalTap 15000 gives 15000 % 12000 = 3000, and 3000 / 12000 = 0.25; the
            // remainder is always below 12000, so for non-negative counts the value stays under 1.
            gaugeBarFillAmount = GameCommon.totalTap % GameCommon.storyMaxTap / 12000f;
            gaugeBarImage.fillAmount = gaugeBarFillAmount;
        }
        else if (GameCommon.scrollDirection == 1)
        {
            gaugeBarFillAmount = GameCommon.totalTap % GameCommon.storyMaxTap / 12000f;
            // Direction 1 shows the complement, so 0.25 becomes 0.75 and the gauge drains as taps
            // grow.
            gaugeBarImage.fillAmount = 1 - gaugeBarFillAmount;
        }
    }

    // ゲージバーの値を変動させる
    private void Update()
    {

        GaugeBarUp();
    }

    // ゲージバーの変動処理
    public void GaugeBarUp()
    {
        if (GameCommon.scrollDirection == 0)
        {
            if (gaugeBarImage.fillAmount <= 1)
            {
                // The divisor is the literal 12000, which matches storyMaxTap's initial value.
                gaugeBarFillAmount = GameCommon.totalTap % GameCommon.storyMaxTap / 12000f;
                gaugeBarImage.fillAmount = gaugeBarFillAmount;
            }
            else
            {
                gaugeBarImage.fillAmount = 1;
            }
        }
        else if (GameCommon.scrollDirection == 1)
        {
            if (0 <= gaugeBarImage.fillAmount)
            {
                gaugeBarFillAmount = GameCommon.totalTap % GameCommon.storyMaxTap / 12000f;
                gaugeBarImage.fillAmount = 1 - gaugeBarFillAmount;
            }
            else
            {
                gaugeBarImage.fillAmount = 0;
            }
        }

    }
}
