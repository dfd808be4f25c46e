/*
 * Triggers a device vibration: Android and other platforms use Unity's Handheld.Vibrate, while
 * iPhone builds call a native function linked into the app.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class Vibration : MonoBehaviour
{
    /// <summary>
    /// __Internal binds to a function compiled into the iOS player itself, so this extern resolves
    /// only there.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _PlayVibration();

    public static void Vibrate(long milliseconds)
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                Handheld.Vibrate();
                break;
            case RuntimePlatform.IPhonePlayer:
                _PlayVibration();
                break;
            default:
                Handheld.Vibrate();
                break;
        }
    }

    static bool isAndroid()
    {
        return true;
    }

    public static bool isiOS()
    {
        return false;
    }
}
