namespace GAManager.Analytics
{
    /// <summary>
    /// This is the GA Event Manager.
    /// (We need to manually assign the event with sequential values.)
    /// </summary>
    public static class GAEventManager
    {
        public delegate void _GAEventInfo (int eventIndex);
        /// <summary>
        /// Triggers an event to send event from required places.
        /// </summary>
        public static event GAEventManager._GAEventInfo OnSendGAEventInfo ;
        /// <summary>
        /// Sends the event info using its index.
        /// </summary>
        /// <param name="eventIndex">Event index.</param>
        public static void SendEventInfo(int eventIndex)
        {
            if (OnSendGAEventInfo != null)
            {
                OnSendGAEventInfo (eventIndex);
            }
        }
    }
}
