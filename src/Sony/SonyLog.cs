using UnityEngine;

namespace Sony {
    /// <summary>
    /// Writes through the engine's log, each message led by its context.
    /// </summary>
    public static class SonyLog {
        public static void Error(object context, string message) {
            LogIt.Error(context, message);
        }

        public static void Warning(object context, string message) {
            Debug.LogWarning("[" + context + "] " + message);
        }
    }
}
