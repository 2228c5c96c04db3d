namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Visibility required to access an event.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Visibility that indicates this event is not automatically shown
        /// to the user.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// Visibility that indicates this event is shown to the user by default.
        /// <para>Keep in mind that the user may still decide to hide this event.</para>
        /// </summary>
        Revealed = 2
    }
}
