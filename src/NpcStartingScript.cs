/*
 * Holds the NPC in its idle animation for walkStartingDelay seconds, then clears the idle flag and
 * enables its splineMove component.
 */
using SWS;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NpcStartingScript : MonoBehaviour
{
    public float walkStartingDelay;
    // Start is called before the first frame update

    private void Start()
    {
        GetComponent<Animator>().SetBool("isIdle", true);   
        StartCoroutine(startWalking());
    }

    IEnumerator startWalking()
    {
        yield return new WaitForSeconds(walkStartingDelay);
        GetComponent<Animator>().SetBool("isIdle", false);
        GetComponent<splineMove>().enabled = true;
    }
}
