/*
 * Turns the bare chat link into a back stack that opens the chat app with default parameters. Any
 * other text under the prefix gives null. The class is exported as a singleton under
 * IChatDeepLinkParser.
 */
using Core.Container.Attributes;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    /// <summary>
    /// "chat" opens the chat app.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChatDeepLinkParser))]
    public class ChatDeepLinkParser : SpecificPrefixDeepLinkParserBase, IChatDeepLinkParser
    {
        public const string Prefix = "chat";

        /// <summary>
        /// The pattern is anchored only at the end, so "app/chat" and "app/chat/" match but
        /// "chat/1" does not.
        /// </summary>
        private readonly Regex _chatDeepLinkRegex = new Regex($"{Prefix}\\/?$");

        protected override Task<IBackStackConfiguration> ParseInternal(string uri, NameValueCollection _,
            IPublicCancellationToken __)
        {
            if (!_chatDeepLinkRegex.IsMatch(uri))
                return Task.FromResult<IBackStackConfiguration>(null);

            return Task.FromResult(BackStackConfigurationFactory.Create<ChatAppViewModel>(new ChatAppViewModelParameters()));
        }
    }
}
