namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Specifies the source of a request.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Request a read from the local cache or the network.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Request a read from the network.
        /// </summary>
        ReadNetworkOnly,
    }
}
