// Stand-in for the Google Play Games SDK: reporting a score to a leaderboard and showing a board
// print a line, and nothing goes over a network. The other types are declarations only, for the
// signatures in src/GooglePlayGames and src/Com.
using System;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public void ReportScore(long score, string board, string tag)
        {
            Console.WriteLine($"[leaderboard] {board} score {score} {tag}".TrimEnd());
        }

        public void ShowLeaderboardUI(string board)
        {
            Console.WriteLine("[leaderboard] show " + board);
        }
    }

    public class TokenClient
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
    }

    public enum CommonStatusCodes
    {
    }

    public enum ResponseStatus
    {
    }

    public class PlayerStats
    {
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }

    public class TurnBasedMatch
    {
    }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails
    {
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public struct SavedGameMetadataUpdate
    {
    }
}

namespace GooglePlayGames.BasicApi.Video
{
    public class VideoCapabilities
    {
    }

    public class VideoCaptureState
    {
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }

    public class Status
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }

    public class PlayerStats
    {
    }
}
