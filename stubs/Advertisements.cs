// Stand-in for the ads library (UnityEngine.Advertisements): no ad is shown; the result comes on
// the next frame and is Finished unless the host or a test sets the next one.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }
    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        public static ShowResult nextResult = ShowResult.Finished;
        public static void Initialize(string gameId, bool testMode = false) { }
        public static bool IsReady(string placementId = null) { return true; }
        public static void Show(string placementId = null, ShowOptions options = null)
        {
            var result = nextResult;
            nextResult = ShowResult.Finished;
            Engine.later.Add(() => options?.resultCallback?.Invoke(result));
        }
    }
}
