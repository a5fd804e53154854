/*
 * Trigger that moves a friend from one spline path to the other. The friend holds two splineMove
 * components, index 0 for path1 and index 1 for path2. On entry it either just enables colliders1
 * or stops the active mover, swaps the path objects, starts the other mover, flips currentPath,
 * swaps the two path triggers and turns itself off.
 */
using UnityEngine;

public class FriendChangePath : MonoBehaviour {

    /// <summary>
    /// When true, entry only activates colliders1 and no path switch happens.
    /// </summary>
    public bool enablePath;
    public int currentPath;
    public GameObject path1;
    public GameObject path2;
    public GameObject friend;
    public GameObject colliders1;
    public GameObject firstPathTrigger;
    public GameObject secondPathTrigger;

    void OnTriggerEnter(Collider col)
    {
        Debug.Log("Enter m");
        if(col.tag == "HideAndSeekFriend")
        {
            if (enablePath)
            {
                colliders1.SetActive(true);
            }
            else
            {
                // Only 1 and 2 are handled; any other value leaves everything unchanged.
                if (currentPath == 1)
                {
                    // The current mover is stopped before it is disabled, so it halts before the
                    // other mover starts.
                    friend.GetComponents<SWS.splineMove>()[0].Stop();
                    friend.GetComponents<SWS.splineMove>()[0].enabled = false;
                    path1.SetActive(false);
                    path2.SetActive(true);
                    friend.GetComponents<SWS.splineMove>()[1].enabled = true;
                    friend.GetComponents<SWS.splineMove>()[1].StartMove();
                    currentPath = 2;
                    firstPathTrigger.SetActive(false);
                    secondPathTrigger.SetActive(true);
                    // Turning this trigger off keeps it from firing again while the friend is
                    // still inside; the trigger for the new path takes over.
                    this.gameObject.SetActive(false);
                }
                else if (currentPath == 2)
                {
                    friend.GetComponents<SWS.splineMove>()[1].Stop();
                    friend.GetComponents<SWS.splineMove>()[1].enabled = false;
                    path2.SetActive(false);
                    path1.SetActive(true);
                    friend.GetComponents<SWS.splineMove>()[0].enabled = true;
                    friend.GetComponents<SWS.splineMove>()[0].StartMove();
                    currentPath = 1;
                    firstPathTrigger.SetActive(true);
                    secondPathTrigger.SetActive(false);
                    this.gameObject.SetActive(false);
                }
            }
        }
    }
}
