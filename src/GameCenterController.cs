/*
 * Hides its own GameObject with a disabled button at start; ShowGameCenter opens the leaderboard
 * UI and reports an Adjust event each time it is called.
 */
using GameCenter;
using UnityEngine;
using UnityEngine.UI;

public class GameCenterController : MonoBehaviour
{
    [SerializeField]
    Button gameCenterButton;

    public void ShowGameCenter()
    {
        GameCenterAuth.ShowLeaderboardUI();

        com.adjust.sdk.AdjustEvent adjustEvent = new com.adjust.sdk.AdjustEvent(Common.AdjustSetting.openGameCenterID);
        com.adjust.sdk.Adjust.trackEvent(adjustEvent);
    }

    // Start is called before the first frame update
    void Start()
    {
        gameCenterButton.interactable = false;
        this.gameObject.SetActive(false);
    }
}
