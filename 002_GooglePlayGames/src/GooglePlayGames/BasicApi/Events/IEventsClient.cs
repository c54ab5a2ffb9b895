namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Setting whether an event is hidden or revealed. Used for
    /// the <see cref="GooglePlayGames.BasicApi.Events.IEvent.VisibilityStatus"/> Property.
    /// </summary>
    /// <seealso cref="IEventsClient"/>
    public enum EventVisibility
    {
        /// <summary>Event is currently hidden from the user.</summary>
        Hidden = 1,

        /// <summary>Event is currently shown to the user.</summary>
        Revealed = 2,
    }

    /// <summary>
    /// Defines the interface for the Events data API.
    /// </summary>
    /// <seealso cref="IEvent"/>
    public interface IEventsClient
    {
        /// <summary>
        /// Asynchronously loads a list of event metadata.
        /// </summary>
        /// <param name="source">The <see cref="DataSource"/> to use when retrieving data. Default is ReadCacheOrNetwork.</param>
        /// <param name="callback">The method to call when loading the event metadata is complete.
        /// Callback takes the <see cref="ResponseStatus"/> for the operation and a <see cref="List&lt;IEvent&gt;"/>
        /// containing the requested event metadata.</param>
        void FetchAllEvents(
            DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Asynchronously loads event metadata.
        /// </summary>
        /// <param name="source">The <see cref="DataSource"/> to use when retrieving data. Default is ReadCacheOrNetwork.</param>
        /// <param name="eventId">Identifier of the event metadata to retrieve.</param>
        /// <param name="callback">The method to call when loading the event metadata is complete.
        /// Callback takes the <see cref="ResponseStatus"/> for the operation and an <see cref="IEvent"/>
        /// containing the requested event metadata.</param>
        void FetchEvent(
            DataSource source,
            string eventId,
            Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments a particular one of a player's events. This method updates the
        /// cached value of that event to reflect the new count.
        /// </summary>
        /// <remarks>Increments are cumulative and do not need to be invoked
        /// separately for each time the player or game does something.  If the
        /// reported player action is performed three times, then call this
        /// method once with a value of 3.</remarks>
        /// <param name="eventId">The ID of the event to increment</param>
        /// <param name="stepsToIncrement">The number to increment the event by.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
