using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hides an NPC dialogue object 5 seconds after each time it is enabled.
/// </summary>
public class disableSelf : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnEnable()
    {
        // A new timer starts on every enable, and disabling the object stops the running one, so
        // each showing gets its own full 5 seconds.
        StartCoroutine(disableNPCdia());
    }

    IEnumerator disableNPCdia()
    {
        print("--------this is coroutine..");
        yield return new WaitForSeconds(5f);
        if(this.gameObject.activeSelf){
        this.gameObject.SetActive(false);

        }
    }
}
