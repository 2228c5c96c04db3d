/*
 * Overlay states numbered 1 to 4, with Unknown set to -1.
 */
namespace GooglePlayGames.BasicApi
{
    public enum VideoCaptureOverlayState
    {
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4,
        Unknown = -1
    }
}
