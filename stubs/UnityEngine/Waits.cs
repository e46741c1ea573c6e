// Stand-in for the Unity engine's coroutine waits, scene loading and the WWW request, which makes a
// real HTTP GET with a short timeout.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class YieldInstruction
    {
        internal virtual bool Waiting(float scaledSince, float realSince) => false;
    }

    public class WaitForSeconds : YieldInstruction
    {
        readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }

        internal override bool Waiting(float scaledSince, float realSince) => Time.time - scaledSince < seconds;
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        readonly float seconds;

        public WaitForSecondsRealtime(float seconds)
        {
            this.seconds = seconds;
        }

        internal override bool Waiting(float scaledSince, float realSince) => Host.realtime - realSince < seconds;
    }

    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }

        internal override bool Waiting(float scaledSince, float realSince) => !isDone;
    }

    public class WWW : YieldInstruction, IDisposable
    {
        /// <summary>
        /// Only the outcome of the request is kept; the response body is dropped, unlike Unity's
        /// WWW, which also gives text and bytes.
        /// </summary>
        readonly Task request;

        public WWW(string url)
        {
            request = Task.Run(async () =>
            {
                using (var http = new HttpClient { Timeout = TimeSpan.FromSeconds(3) })
                {
                    (await http.GetAsync(url)).EnsureSuccessStatusCode();
                }
            });
        }

        public bool isDone => request.IsCompleted;
        public string error => isDone && !request.IsCompletedSuccessfully ? request.Exception.GetBaseException().Message : null;

        internal override bool Waiting(float scaledSince, float realSince) => !isDone;

        public void Dispose() => request.Dispose();
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// The game has one scene: either load rebuilds scene 0 at the end of a frame.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.LoadScene(new AsyncOperation { progress = 0.9f });
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation();
            Host.LoadScene(operation);
            return operation;
        }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>
    /// Empty here: none of the members of Unity's UnityWebRequest exist.
    /// </summary>
    public class UnityWebRequest
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
