using UnityEngine;

/// <summary>
/// Runs when the game-over object first becomes active, reports a failed level and opens the fail
/// dialogue.
/// </summary>
public class GameOverHandler : MonoBehaviour
{
    public GameObject LevelManager_Script;
    // Start is called before the first frame update
    void Start()
    {
        // The level ID comes from "Selected_level" and is 0 if the key was never set.
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "level", "" + PlayerPrefs.GetInt("Selected_level", 0), 1);
        LevelManager_Script.GetComponent<LevelsManager>().level_fail_dailoug();
    }

   
}
