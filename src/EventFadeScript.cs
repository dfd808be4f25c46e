/*
 * Drives a full-screen fade overlay from shared flags in GameCommon: each frame, Update checks
 * isFadeOutEvent and isFadeInEvent and steps the overlay's alpha by a fixed amount. When a
 * fade-out reaches full opacity, it clears its flag and starts EventFadeWait. That coroutine
 * either shows the story event popup (or its button variant) or, for a plain stage change, sets
 * the scroll direction from the background index. After a one-second pause it raises
 * isFadeInEvent, so a fade-in follows each completed fade-out. Start caches the image's colour,
 * and the fades then change only the cached alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventFadeScript : MonoBehaviour
{
    // フェードイベント表示ポップアップ
    [SerializeField]
    GameObject storyEventPop;
    [SerializeField]
    GameObject storyEventButtonPop;

    // フェードアウトバックグラウンド表示オブジェクト
    [SerializeField]
    Sprite[] storyBackgroundScript;

    [SerializeField]
    Text storyIndexText;
    [SerializeField]
    Text storyTitleText;

    // フェードスクリプト
    float red, green, blue, alfa; // 各ＲＧＢＡ値に設定する変数
    Image fadeImage; // イメージを取得する変数
    /// <summary>
    /// Applied once per frame and not scaled by time: 1 / 0.008 = 125 frames, about 2.1 seconds at
    /// the 60 fps target that GameController sets.
    /// </summary>
    float fadeSpeed = 0.008f; // フェード速度を設定する変数 // フェード速度 (0.008f 約2秒フェード)

    void Start()
    {
        fadeImage = GetComponent<Image>(); // フェードイメージをセットする
        // フェードイメージの各ＲＧＢＡ値を各変数に設定する
        red = fadeImage.color.r;
        green = fadeImage.color.g;
        blue = fadeImage.color.b;
        alfa = fadeImage.color.a;
    }

    private void Update()
    {
        // フェード処理
        if (GameCommon.isFadeInEvent) // 条件判定
        {
            StartFadeIn(); // 処理に入る
        }
        if (GameCommon.isFadeOutEvent) // 条件判定
        {
            StartFadeOut(); // 処理に入る
        }
    }

    // フェードイン処理
    void StartFadeIn()
    {
        alfa -= fadeSpeed; // フェードイメージの透過を減少する
        SetAlpha(); // フェードイメージの透明度を透明度変数に代入する
        // 条件・・・変数"alfa" <= 0
        if (alfa <= 0)
        {
            GameCommon.isFadeInEvent = false; // フラグを下げる
            // Disabling hides the overlay once it is transparent; StartFadeOut turns it back on at
            // every step.
            fadeImage.enabled = false; // フェードイメージを無効化する
        }
    }

    // フェードアウト処理
    void StartFadeOut()
    {
        fadeImage.enabled = true; // フェードイメージを有効化する
        alfa += fadeSpeed; // フェードイメージの透過を増加する
        SetAlpha(); // フェードイメージの透明度を透明度変数に代入する
        // 条件・・・変数"alfa" >= 1
        if (alfa >= 1)
        {
            GameCommon.isFadeOutEvent = false; // フラグを下げる
            StartCoroutine(EventFadeWait());
        }
    }

    private IEnumerator EventFadeWait()
    {
        if (GameCommon.isShowEvent)
        {
            if(GameCommon.isShowEventSelect){
				storyEventButtonPop.SetActive(true);
			}else{
				storyEventButtonPop.SetActive(false);
				// フェードイベントポップを表示する
                storyEventPop.gameObject.SetActive(true);
				GameCommon.isStartEventText = true;
			}
        }
        else
        {
            // Only indices 0 and 3 change the direction; any other index keeps the current
            // scrollDirection.
            if (GameCommon.backgroundSpriteIndex == 0)
            {
                GameCommon.scrollDirection = 0;
            }
            if (GameCommon.backgroundSpriteIndex == 3)
            {
                GameCommon.scrollDirection = 1;
            }
        }

        // The overlay stays fully opaque for this second before the fade-in begins.
        yield return new WaitForSeconds(1f);

        GameCommon.isFadeInEvent = true;

        if (!(GameCommon.isShowEvent))
        {
            // Story progress is flagged for saving only after a non-event fade;
            // GameController.Save writes storyNumber and storyRound on its next call and then
            // clears this flag.
            GameCommon.isSaveStory = true;
            storyEventPop.SetActive(false);
        };

    }

    // 各ＲＧＢＡ値の変数をフェードイメージに代入する
    void SetAlpha()
    {
        fadeImage.color = new Color(red, green, blue, alfa);
    }

    public void Save()
    {

    }
}
