namespace GooglePlayGames.BasicApi
{

    /**
     * <p>Specifies the gravity to use when positioning popups returned by the games service.
     */

    public enum Gravity
    {
        /// <summary>
        /// The values match Android Gravity constants and combine bitwise: TOP | CENTER_HORIZONTAL
        /// = 49.
        /// </summary>
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1
    }
}
