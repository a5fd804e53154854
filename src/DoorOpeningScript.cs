/*
 * Trigger zone that drives a door Animator. A friend-tagged collider opens the door, and the door
 * closes when one occupant leaves while the other is not inside. DoorOpen and DoorClose are set
 * for an instant and then both cleared by disableAnim, so they act as one-shot signals.
 */
using UnityEngine;
using System.Collections;

public class DoorOpeningScript : MonoBehaviour {

    public GameObject door;
    public bool isPlayerEnter = false;
    public bool isFriendEnter = false;


    void OnTriggerEnter(Collider col)
    {
        Debug.Log("Enter");

        // The flag stops repeated friend contacts from retriggering the open. A player entering
        // never opens the door; it only marks presence.
        if(col.tag == "HideAndSeekFriend" && !isFriendEnter)
        {
            Debug.Log("Enter");
            door.GetComponent<Animator>().SetTrigger("openDoorTrigger");
            door.GetComponent<Animator>().SetBool("DoorOpen", true);
            door.GetComponent<Animator>().SetBool("DoorClose", false);
            isFriendEnter = true;
            StartCoroutine(disableAnim());
        }
        if(col.tag == "Player")
        {
            isPlayerEnter = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        Debug.Log("Exit");
        // Whoever leaves is out of the zone, even while the other one keeps the door open.
        isFriendEnter &= col.tag != "HideAndSeekFriend";
        isPlayerEnter &= col.tag != "Player";
        // If the friend leaves while the player is still inside, isPlayerEnter is still true, so
        // the door stays open.
        if (col.tag == "HideAndSeekFriend" && !isPlayerEnter)
        {
            
            door.GetComponent<Animator>().SetBool("DoorOpen", false);
            door.GetComponent<Animator>().SetBool("DoorClose", true);
            isFriendEnter = false;
            StartCoroutine(disableAnim());
        }

        if (col.tag == "Player" && !isFriendEnter)
        {
            door.GetComponent<Animator>().SetBool("DoorOpen", false);
            door.GetComponent<Animator>().SetBool("DoorClose", true);
            isPlayerEnter = false;
            StartCoroutine(disableAnim());
        }
    }
    IEnumerator disableAnim()
    {
        // After 0.01 s both bools reset, so each request causes one transition, not a state the
        // Animator keeps reacting to.
        yield return new WaitForSeconds(0.01f);
        door.GetComponent<Animator>().SetBool("DoorOpen", false);
        door.GetComponent<Animator>().SetBool("DoorClose", false);
    }
}
