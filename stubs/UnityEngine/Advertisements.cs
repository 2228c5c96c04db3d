// Stand-in for the Unity engine's ad service (UnityEngine.Advertisements).

namespace UnityEngine.Advertisements
{
    // No ads are fetched: showing one writes a line to the log.
    public static class Advertisement
    {
        public static void Show() => Debug.Log("ad: an ad is shown");
    }
}
