/*
 * Holds fixed QA log message texts, all built by prepending the same prefix, plus a helper that
 * builds the start-up message for a deep link. Because the constants are compile-time strings,
 * callers get the finished text with no runtime formatting. The helper is the only member that
 * formats at runtime, and it treats a missing deep link differently from a present one.
 */
namespace Core.Tools.Instrumentation
{
    public static class QALogsConstants
    {
        /// <summary>
        /// Const string concatenation is folded at compile time, so this prefix is baked into every
        /// constant below; changing it changes every message.
        /// </summary>
        private const string LogPrefix = "QA: ";
        
        public const string LoginAuthTokenExists = LogPrefix + "Login AuthToken exists";
        public const string CIdLoginAuthTokenDoesNotExist = LogPrefix + "Login AuthToken doesn't exist";
        public const string CIdLoginInAppTokenExists = LogPrefix + "InApp Token exists";
        public const string CIdLoginInAppTokenDoesNotExist = LogPrefix + "InApp Token doesn't exist";
        public const string IsCIdLoginAutoLoginNeededOnStart = 
            LogPrefix + "Autologin with Login AuthToken is turned on";
        public const string IsCIdAutoLoginNotNeededOnStart =
            LogPrefix + "Autologin with Login AuthToken is turned off";
        public const string WasLoggedIn = LogPrefix + "User was logged in";
        public const string CIdConnectionTokenSet = LogPrefix + "Connection Token was set";
        public const string CIdConnectionTokenRead = LogPrefix + "Connection Token was read";
        public const string CIdConnectionTokenCleared = LogPrefix + "Connection Token was cleared";
        public const string AuthTokenClearedSinceAutoLoginIsNotNeeded =
            LogPrefix + "Login AuthToken was cleared since autologin is not needed";
        public const string PushTokenSaved = LogPrefix + "Push token saved";
        public const string PushTokenDeleted = LogPrefix + "Empty push token saved";
        public const string AppWindowIsVisible = LogPrefix + "Window is visible";
        public const string ConnectingToCIdStarted = LogPrefix + "Connecting to CId started";

        public static string StartedWithDeepLink(string deepLink)
        {
            // Only null counts as having no deep link; an empty string falls through and yields
            // "Started with deepLink: " with nothing after the colon.
            if (deepLink == null)
            {
                return $"{LogPrefix}Started without deepLink";
            }

            return $"{LogPrefix}Started with deepLink: {deepLink}";
        }
    }
}
