using UnityEngine;

/// <summary>
/// Hides the level UI while a cutscene plays and restores it afterwards; a GameObject named
/// "Levels" with a LevelsManager must exist.
/// </summary>
public class CutsceneHandler : MonoBehaviour
{
    public GameObject startUI;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnCutSceneStart()
    {
        GameObject.Find("Levels").GetComponent<LevelsManager>().DisableUI();
    }
    
    public void OnCutscneEnd()
    {
        GameObject.Find("Levels").GetComponent<LevelsManager>().EnableUI();
        // Deactivates the cutscene object after the UI is restored.
        gameObject.SetActive(false);
    }
}
