/*
 * Chat constants: a placeholder text and numbers for paging through messages.
 */
namespace Mobile.ViewModels.Apps.ChatApp
{
    public static class ChatConstants
    {
        /// <summary>
        /// This holds one space character, not an empty string.
        /// </summary>
        public const string DefaultTextBecauseOfCIdValidationError = " ";

        public const int ItemsPerRequest = 15;
        public const int ItemsLeftCountToLoadMore = 2;
    }
}
