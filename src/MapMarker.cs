using UnityEngine;

/// <summary>
/// Holds an objective's marker on the map; DisableHandler hides it once the objective is done.
/// </summary>
public class MapMarker : MonoBehaviour
{
    public GameObject marker;

    public void DisableMapMarker()
    {
        marker.SetActive(false);
    }
}
