/*
 * Capture quality levels rising from SD at 0 to FullHD at 3, with Unknown at -1.
 */
namespace GooglePlayGames.BasicApi
{
    public enum VideoQualityLevel
    {
        SD = 0,
        HD = 1,
        XHD = 2,
        FullHD = 3,
        Unknown = -1
    }
}
