// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched or shown; an ad is always ready,
// showing one only says so and reports it watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions options)
        {
            Host.Say("ad: " + placementId + " shown");
            options.resultCallback(ShowResult.Finished);
        }
    }
}
