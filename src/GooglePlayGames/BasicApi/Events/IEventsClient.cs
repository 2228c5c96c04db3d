#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS))
namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;
#if UNITY_2017_2_OR_NEWER
#else
    using UnityEngine.SocialPlatforms;
#endif

    /// <summary>
    /// API for Events management.
    /// <para>
    /// An event is a general purpose counter that can be incremented by game code.
    /// </para>
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all events from either the cache or the network.
        /// </summary>
        /// <param name="source">The source to fetch the events from.</param>
        /// <param name="callback">The callback to invoke once the events have been fetched.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches the event from either the cache or the network.
        /// </summary>
        /// <param name="source">The source to fetch the event from.</param>
        /// <param name="eventId">The ID of the event to fetch.</param>
        /// <param name="callback">The callback to invoke once the event has been fetched.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the event by the specified step count.
        /// </summary>
        /// <param name="eventId">The ID of the event to increment.</param>
        /// <param name="stepsToIncrement">The number of steps to increment the event by.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
#endif
