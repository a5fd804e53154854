// Stand-in for the standard assets' CrossPlatformInputManager: virtual buttons keep their state.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, bool> buttons = new Dictionary<string, bool>();

        public static void SetButtonDown(string name)
        {
            buttons[name] = true;
            // Unlike the standard assets' manager, this stub logs each press and release.
            Debug.Log("CrossPlatformInputManager.SetButtonDown(" + name + ")");
        }

        public static void SetButtonUp(string name)
        {
            buttons[name] = false;
            Debug.Log("CrossPlatformInputManager.SetButtonUp(" + name + ")");
        }
    }
}
