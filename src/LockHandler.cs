using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes level buttons interactable up to the count stored under "Unlocked", which is a separate
/// key from the menu's "unlockLevel".
/// </summary>
public class LockHandler : MonoBehaviour
{
    public Button[] unlock;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnEnable()
    {
        int value = PlayerPrefs.GetInt("Unlocked", 1);
        print("unlock == "+value);

        // Index 0 is never touched here, and unlock needs more than value entries. For example, a
        // value of 3 enables unlock[1] to unlock[3].
        for(int i=1;i<=value;i++)
        {
            unlock[i].interactable = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UnlockLevels(int num)
    {
        PlayerPrefs.SetInt("Unlocked", num);
    }
}
