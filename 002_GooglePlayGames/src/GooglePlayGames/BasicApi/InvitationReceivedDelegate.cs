namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary>
    /// Invitation received delegate is a handle to receive real-time invitation message received by the user.
    /// Note that using this delegate to handle message is preferred to polling from PlayGamesPlatform instance.
    /// </summary>
    /// <param name="invitation">The invitation instance.</param>
    /// <param name="shouldAutoAccept">If set to <c>true</c> should auto accept invitation.</param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
