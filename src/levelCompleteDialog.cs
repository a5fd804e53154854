/*
 * Once on start, logs a Complete event for the saved Selected_level (0 if unset), then asks
 * LevelsManager to run its level-complete handling.
 */
using UnityEngine;

public class levelCompleteDialog : MonoBehaviour
{
    public GameObject LevelManager_Script;
    
    // Start is called before the first frame update
    void Start()
    {
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "level", "" + PlayerPrefs.GetInt("Selected_level", 0), 1);
        LevelManager_Script.GetComponent<LevelsManager>().level_complete_dailoug();
    }

}
