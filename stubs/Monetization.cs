// Stand-in for Unity's ad service (UnityEngine.Monetization), which no registry serves: a placement
// is ready once the host has loaded an ad into it; showing it prints the placement, keeps it in
// Monetization.shown, uses the ad up and reports it finished.
using System;
using System.Collections.Generic;

namespace UnityEngine.Monetization
{
    public enum ShowResult
    {
        Finished,
        Skipped,
        Failed
    }

    public class ShowAdCallbacks
    {
        public Action<ShowResult> finishCallback;
    }

    public class PlacementContent
    {
        public readonly string placementId;

        public PlacementContent(string placementId)
        {
            this.placementId = placementId;
        }
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        public ShowAdPlacementContent(string placementId) : base(placementId)
        {
        }

        public void Show(ShowAdCallbacks callbacks)
        {
            Console.WriteLine($"Ad shown: {placementId}");
            Monetization.shown.Add(placementId);
            Monetization.loaded.Remove(placementId);
            callbacks.finishCallback(ShowResult.Finished);
        }
    }

    public static class Monetization
    {
        public static readonly List<string> shown = new List<string>();
        internal static readonly HashSet<string> loaded = new HashSet<string>();

        // The host loads an ad into a placement.
        public static void Load(string placementId)
        {
            loaded.Add(placementId);
        }

        public static bool IsReady(string placementId)
        {
            return loaded.Contains(placementId);
        }

        public static PlacementContent GetPlacementContent(string placementId)
        {
            return new ShowAdPlacementContent(placementId);
        }
    }
}
