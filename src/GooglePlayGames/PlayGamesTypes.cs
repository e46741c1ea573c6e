/*
 * Declares the Play Games types the game compiles against: enums for data sources, leaderboards,
 * video capture, nearby connections and saved games, plus client interfaces built on callbacks.
 * Calls such as fetching events or saved games pass their outcome to an Action that takes a status
 * and a payload instead of returning it. Saved-game conflicts go through ConflictCallback to an
 * IConflictResolver.
 */
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.BasicApi.Video;

namespace GooglePlayGames
{
    /// <summary>
    /// GetPlayerStats and SetGravityForPopups take the API client as a raw IntPtr rather than a
    /// managed wrapper.
    /// </summary>
    internal interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);
        TokenClient CreateTokenClient(bool reset);
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }

    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}

namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        /// <summary>
        /// ReadCacheOrNetwork is 0, so a default DataSource holds it.
        /// </summary>
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1,
    }

    /// <summary>
    /// The numbers match Android's Gravity constants rather than counting up, so they must keep
    /// these values.
    /// </summary>
    public enum Gravity
    {
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1,
    }

    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

    /// <summary>
    /// This enum and the two after it start at 1, so a default value of 0 matches none of their
    /// members.
    /// </summary>
    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2,
    }

    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2,
    }

    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3,
    }

    /// <summary>
    /// Every video enum here uses -1 for Unknown, which keeps it apart from the real values that
    /// begin at 0.
    /// </summary>
    public enum VideoCaptureMode
    {
        Unknown = -1,
        File = 0,
        Stream = 1,
    }

    /// <summary>
    /// No member is 0, so default(VideoCaptureOverlayState) is not a named state.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        Unknown = -1,
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4,
    }

    public enum VideoQualityLevel
    {
        Unknown = -1,
        SD = 0,
        HD = 1,
        XHD = 2,
        FullHD = 3,
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public enum EventVisibility
    {
        Hidden = 1,
        Revealed = 2,
    }

    public interface IEventsClient
    {
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);
        /// <summary>
        /// The step count is unsigned, so this call can only raise an event's count and never lower
        /// it.
        /// </summary>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public interface IDiscoveryListener
    {
        void OnEndpointFound(EndpointDetails discoveredEndpoint);
        void OnEndpointLost(string lostEndpointId);
    }

    public interface IMessageListener
    {
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }

    /// <summary>
    /// Success is 0 here, unlike the saved-game statuses, where success is 1.
    /// </summary>
    public enum InitializationStatus
    {
        Success = 0,
        VersionUpdateRequired = 1,
        InternalError = 2,
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Receives both conflicting versions, each with its metadata and bytes, and settles the
    /// conflict through the resolver it is given.
    /// </summary>
    public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original, byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);

    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime = 0,
        UseOriginal = 1,
        UseUnmerged = 2,
        UseManual = 3,
        UseLastKnownGood = 4,
        UseMostRecentlySaved = 5,
    }

    /// <summary>
    /// There are two ways to settle a conflict: ChooseMetadata keeps one existing version, and
    /// ResolveConflict supplies merged metadata and bytes.
    /// </summary>
    public interface IConflictResolver
    {
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
        void ResolveConflict(ISavedGameMetadata chosenMetadata, SavedGameMetadataUpdate metadataUpdate, byte[] updatedData);
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        /// <summary>
        /// Conflicts go to conflictCallback instead of being settled by a
        /// ConflictResolutionStrategy, and the final outcome arrives separately on
        /// completedCallback.
        /// </summary>
        void OpenWithManualConflictResolution(string filename, DataSource source, bool prefetchDataOnConflict, ConflictCallback conflictCallback, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);
        void Delete(ISavedGameMetadata metadata);
    }

    public interface ISavedGameMetadata
    {
        bool IsOpen { get; }
        string Filename { get; }
        string Description { get; }
        string CoverImageURL { get; }
        TimeSpan TotalTimePlayed { get; }
        DateTime LastModifiedTimestamp { get; }
    }

    /// <summary>
    /// Success is the only positive value and every error is negative, so status &gt; 0 separates
    /// success from failure.
    /// </summary>
    public enum SavedGameRequestStatus
    {
        Success = 1,
        TimeoutError = -1,
        InternalError = -2,
        AuthenticationError = -3,
        BadInputError = -4,
    }

    /// <summary>
    /// Both outcomes without an error are positive, even closing the UI without a choice, and every
    /// error is negative.
    /// </summary>
    public enum SelectUIStatus
    {
        SavedGameSelected = 1,
        UserClosedUI = 2,
        InternalError = -1,
        TimeoutError = -2,
        AuthenticationError = -3,
        BadInputError = -4,
    }
}

namespace GooglePlayGames.BasicApi.Video
{
    public interface CaptureOverlayStateListener
    {
        void OnCaptureOverlayStateChanged(VideoCaptureOverlayState overlayState);
    }

    public interface IVideoClient
    {
        void GetCaptureCapabilities(Action<ResponseStatus, VideoCapabilities> callback);
        void ShowCaptureOverlay();
        void GetCaptureState(Action<ResponseStatus, VideoCaptureState> callback);
        void IsCaptureAvailable(VideoCaptureMode captureMode, Action<ResponseStatus, bool> callback);
        /// <summary>
        /// This answers at once, while IsCaptureAvailable checks one capture mode and answers
        /// through a callback.
        /// </summary>
        bool IsCaptureSupported();
        void RegisterCaptureOverlayStateChangedListener(CaptureOverlayStateListener listener);
        /// <summary>
        /// This takes no listener argument, so a caller cannot name which registered listener to
        /// remove.
        /// </summary>
        void UnregisterCaptureOverlayStateChangedListener();
    }
}
