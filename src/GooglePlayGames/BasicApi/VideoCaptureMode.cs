/*
 * Video capture modes numbered from 0, with Unknown set to -1.
 */
namespace GooglePlayGames.BasicApi
{
    public enum VideoCaptureMode
    {
        File = 0,
        Stream = 1,
        Unknown = -1
    }
}
