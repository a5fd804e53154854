/*
 * Counts the checkpoints the player touches in LevelsManager.Checkpoints_count and shows the count
 * in Count_Text. Each checkpoint deactivates itself on contact, except the one that brings the
 * count to 14. That one plays the victory animation and shows endlevel two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class disableCheckpoint : MonoBehaviour
{
    public Text Count_Text;
    public GameObject endlevel, level;
    public Animator playerAnimator;

    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            // The count lives on the shared LevelsManager, so every checkpoint that refers to this
            // level object adds to one total.
            level.GetComponent<LevelsManager>().Checkpoints_count = level.GetComponent<LevelsManager>().Checkpoints_count + 1;
            Count_Text.text = level.GetComponent<LevelsManager>().Checkpoints_count.ToString();
            // Only exactly 14 ends the level; any count above it takes the normal branch.
            if (level.GetComponent<LevelsManager>().Checkpoints_count == 14)
            {
                // Only the renderer and collider are turned off here, because deactivating the
                // object would stop the joyJumping coroutine before endlevel is shown.
                GetComponent<MeshRenderer>().enabled = false;
                GetComponent<Collider>().enabled = false;
                playerAnimator.Play("VictoryJumpFemale");
                StartCoroutine(joyJumping());
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    IEnumerator joyJumping()
    {
        yield return new WaitForSeconds(2f);
        endlevel.SetActive(true);
        gameObject.SetActive(false);
    }
}
