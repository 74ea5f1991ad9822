// Stand-in for the Unity Ads service (UnityEngine.Advertisements): like the service in its test
// mode it has a video loaded; it shows nothing, records what was asked for and reports the
// outcome that the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        /// <summary>Called with the outcome once the video has ended.</summary>
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>Whether a video is loaded; a host may clear it to model "no video yet".</summary>
        public static bool isLoaded = true;
        /// <summary>The placements shown, for the host to read ("" for the default one).</summary>
        public static readonly List<string> shown = new List<string>();
        /// <summary>The outcome the next video reports; a host may set Skipped or Failed.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady() { return isLoaded; }
        public static bool IsReady(string placementId) { return isLoaded; }
        public static void Show() { Show(""); }
        public static void Show(string placementId) { Show(placementId, null); }
        public static void Show(string placementId, ShowOptions showOptions)
        {
            shown.Add(placementId);
            if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(result);
        }
    }
}
