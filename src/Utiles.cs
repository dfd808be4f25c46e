/*
 * Static helpers: a coroutine that runs a callback after a delay, a decimal digit counter, and
 * fixed platform checks.
 */
using System.Collections;
using UnityEngine;

public class Utiles : MonoBehaviour
{
    /// <summary>
    /// 指定秒数後にアクションを実行するコルーチン
    /// </summary>
    /// <param name="waitTime">秒数</param>
    /// <param name="action">アクション</param>
    public static IEnumerator DelayMethod(float waitTime, System.Action action)
    {
        // Must be run through StartCoroutine, and the wait follows scaled game time.
        yield return new WaitForSeconds(waitTime);
        action();
    }

    /// <summary>
    /// 整数の桁数を計算
    /// 0だったら1を返す
    /// </summary>
    /// <param name="num">整数</param>
    /// <returns></returns>
    public static int Digit(int num)
    {
        // Floor of log10 plus one: 999 gives 2.9996, which becomes 2 + 1 = 3, and 1000 gives 4.
        // Zero is special-cased because its logarithm is negative infinity.
        return (num == 0 ? 1 : (int)System.Math.Log10(num) + 1);
    }

    /// <summary>
    /// Androidかどうか
    /// </summary>
    /// <returns></returns>
    static bool isAndroid() {
        return true;
    }

    /// <summary>
    /// iOSかどうか
    /// </summary>
    /// <returns></returns>
    public static bool isiOS() {
        return false;
    }
}
