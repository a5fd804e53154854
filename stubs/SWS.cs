// Stand-in for the SWS path-walking asset: splineMove only keeps whether it is moving or paused;
// it follows no path.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public bool moving;
        public bool paused;

        public void StartMove()
        {
            moving = true;
            paused = false;
            Debug.Log("splineMove " + name + ": StartMove");
        }

        public void Stop()
        {
            moving = false;
            paused = false;
            Debug.Log("splineMove " + name + ": Stop");
        }

        public void Pause()
        {
            paused = true;
            Debug.Log("splineMove " + name + ": Pause");
        }

        public void Resume()
        {
            paused = false;
            Debug.Log("splineMove " + name + ": Resume");
        }
    }
}
