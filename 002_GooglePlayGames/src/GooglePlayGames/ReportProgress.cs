namespace GooglePlayGames
{
    using System;

    /// <summary>
    /// Report progress callback delegate for the AchievementsClient.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
