/*
 * Shows a Unity ad on request, only when one is ready.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Advertisements;

public class test : MonoBehaviour {

    public void Show()
    {
        // Does nothing when no ad is ready, so callers get no feedback.
        if (Advertisement.IsReady()) Advertisement.Show();
    }

}
