/*
 * Controls one tappable balloon. It starts at a random local position and drifts 0.5 units per
 * frame in the direction set by GameCommon.scrollDirection while GameCommon.isAbleScrollBalloon is
 * true. It destroys itself once past ±700. When TapBalloon is called, it plays the burst animation
 * for its color, adds coins to the shared GameCommon.coin, stops taking raycasts, and saves the
 * total at once. Update then removes the object about two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 風船スクリプト.
/// </summary>
public class BalloonScript : MonoBehaviour
{
    /// <summary>
    /// 風船のイメージ.
    /// </summary>
    [SerializeField]
    private Image balloonImage;

    /// <summary>
    /// 風船の色.
    /// </summary>
    [SerializeField]
    private string balloonColor;

    /// <summary>
    /// 風船破裂アニメーター.
    /// </summary>
    [SerializeField]
    private Animator balloonBurstAnimator;

    /// <summary>
    /// 削除タイムカウント.
    /// </summary>
    private float deleteTime = 0;

    /// <summary>
    /// 初期化.
    /// </summary>
    private void Start()
    {
        // The int overload of Random.Range excludes its maximum, so x is -600..599 and y is
        // 150..499. That keeps a new balloon inside the ±700 destroy bounds.
        randomX = Random.Range(-600, 600);
        randomY = Random.Range(150, 500);

        // Both branches set the same position, so only the drift in Update depends on direction.
        if (GameCommon.scrollDirection == 0)
        {// 右から左
            transform.localPosition = new Vector2(this.randomX, this.randomY);
        }
        else if(GameCommon.scrollDirection != 0)
        {// 左から右
            transform.localPosition = new Vector2(this.randomX, this.randomY);
        }
    }

    /// <summary>
    /// X座標.
    /// </summary>
    private int randomX;

    /// <summary>
    /// Y座標.
    /// </summary>
    private int randomY;

    /// <summary>
    /// タップの許可.
    /// </summary>
    private bool isTapBalloon = true;

    /// <summary>
    /// 更新処理.
    /// </summary>
    private void Update()
    {
        // 風船をスクロール
        if (GameCommon.isAbleScrollBalloon == true)
        {
            // 右から左
            if (GameCommon.scrollDirection == 0)
            {
                // The step is per frame and is not scaled by Time.deltaTime. Example: starting at
                // x=599, the balloon needs (599+700)/0.5 = 2598 frames to reach -700, about 43 s
                // at 60 fps.
                transform.localPosition = new Vector3(transform.localPosition.x - 0.5f,
                    transform.localPosition.y,
                    0);
            }
            // 左から右
            else if(GameCommon.scrollDirection == 1)
            {
                transform.localPosition = new Vector3(transform.localPosition.x + 0.5f,
                    transform.localPosition.y,
                    0);
            }
        }

        // 画面外に移動したら破棄
        if(GameCommon.scrollDirection == 0)
        {
            if (transform.localPosition.x <= -700)
            {
                Destroy(this.gameObject);
            }
        }

        // 画面外に移動したら破棄
        if (GameCommon.scrollDirection == 1)
        {
            if (transform.localPosition.x >= 700)
            {
                Destroy(this.gameObject);
            }
        }

        // 削除タイム
        if (this.isTapBalloon == false)
        {
            // The timer runs only after a tap and uses real frame time. A burst balloon therefore
            // lasts just over 2 s, unless it drifts past an edge first.
            this.deleteTime += Time.deltaTime;

            if (this.deleteTime > 2f)
            {
                Destroy(this.gameObject);
            }
        }
    }

    /// <summary>
    /// 風船タップ時.
    /// </summary>
    public void TapBalloon()
    {
        // This guard, together with raycastTarget being cleared below, makes each balloon pay out
        // once.
        if (this.isTapBalloon == true)
        {
            this.isTapBalloon = false;

            // 風船の色分け
            if (this.balloonColor == "blue")
            {
                this.balloonBurstAnimator.SetTrigger("isBurstBalloonBlue");
                // Blue, red and yellow give 1 coin, green gives 10 and purple gives 100. For
                // example, a total of 5 plus a purple balloon saves 105. An unknown color plays no
                // animation and adds nothing, but it still disables the balloon and saves.
                GameCommon.coin++;
            }
            else if (this.balloonColor == "red")
            {
                this.balloonBurstAnimator.SetTrigger("isBurstBalloonRed");
                GameCommon.coin++;
            }
            else if (this.balloonColor == "green")
            {
                this.balloonBurstAnimator.SetTrigger("isBurstBalloonGreen");
                GameCommon.coin += 10;
            }
            else if (this.balloonColor == "yellow")
            {
                this.balloonBurstAnimator.SetTrigger("isBurstBalloonYellow");
                GameCommon.coin++;
            }
            else if (this.balloonColor == "purple")
            {
                this.balloonBurstAnimator.SetTrigger("isBurstBalloonPurple");
                GameCommon.coin += 100;
            }

            this.balloonImage.raycastTarget = false;
            Save(GameCommon.coin);
        }
    }

    /// <summary>
    /// 保存.
    /// </summary>
    public void Save(int coin)
    {
        // This overwrites the whole running total under one key and flushes to disk on every tap.
        PlayerPrefs.SetInt(GameCommon._Coin, coin);
        PlayerPrefs.Save();
    }
}
