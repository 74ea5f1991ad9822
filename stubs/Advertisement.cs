// Stand-in for the Unity Ads service (UnityEngine.Advertisements): like the service in its test
// mode it has a video loaded; it shows nothing and records what was asked for.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>Whether a video is loaded; a host may clear it to model "no video yet".</summary>
        public static bool isLoaded = true;
        /// <summary>The placements shown, for the host to read ("" for the default one).</summary>
        public static readonly List<string> shown = new List<string>();

        public static bool IsReady() { return isLoaded; }
        public static bool IsReady(string placementId) { return isLoaded; }
        public static void Show() { Show(""); }
        public static void Show(string placementId) { shown.Add(placementId); }
    }
}
