/*
 * Runs when its object is deactivated. It uses references that Start caches from the LevelsManager
 * on the object named "Levels". It disables the attached map marker and hides the action button.
 * Depending on its flags, it also shows a dialogue text and stops the parent's timer coroutine.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableHandler : MonoBehaviour
{
    public bool isDialogue;
    public string TextToShow;
    public bool isTimerStop;
    LevelsManager levelsManager;
    GameObject actionButton,dialogueBox;
    Text textLevel;
    // Start is called before the first frame update
    void Start()
    {
        levelsManager = GameObject.Find("Levels").GetComponent<LevelsManager>();

        actionButton = levelsManager.actionButton;
        dialogueBox = levelsManager.dialogueBox;
        textLevel = levelsManager.textLevel;
    }

    private void OnDisable()
    {
        GetComponent<MapMarker>().DisableMapMarker();
        // This is false when Start has not run or the button was destroyed, so hiding is skipped.
        if (actionButton)
        {
            actionButton.SetActive(false);
        }

        if(isDialogue)
        {
            // Any exception while showing the dialogue is swallowed, so the timer step below still
            // runs.
            try
            {
                dialogueBox.SetActive(true);
                levelsManager.showDialogText(TextToShow);
            }
            catch
            {
            }
        }

        if(isTimerStop)
        {
            transform.parent.GetComponent<TimerHandler>().stopCoroutineDec();
        }
    }
}
