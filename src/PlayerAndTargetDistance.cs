/*
 * On each physics step, shows a distance hint. The first string appears when the player is between
 * 10 and 20 units from the target, and the second between 5 and 10. Otherwise the text is hidden,
 * including at exactly 5, 10 or 20.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAndTargetDistance : MonoBehaviour
{
    public GameObject target;
    public GameObject player;
    public float distance;
    public string[] textString;
    public GameObject globalTrigger;
    public GameObject text;
    public bool canDisableGlobalTrigger = true;

    void Start()
    {
        // The global trigger stays active only when canDisableGlobalTrigger is cleared in the
        // Inspector.
        if(canDisableGlobalTrigger)
        {
            globalTrigger.SetActive(false);
        }
    }

    void FixedUpdate()
    {
        distance = Vector3.Distance(player.transform.position, target.transform.position);
        if(distance < 20 && distance > 10)
        {
            text.GetComponent<Text>().text = textString[0];
            text.SetActive(true);
        }
        else if(distance > 5 && distance < 10)
        {
            text.GetComponent<Text>().text = textString[1];
            text.SetActive(true);
        }
        else
        {
            text.SetActive(false);
        }
    }
}
