/*
 * Decides which back stack the app opens with, based on an optional startup link. CreateAsync lets
 * the referral and account handlers see the link first. ParseAsync then tries a chain of parsers
 * in a fixed order and returns the first configuration found. There are two different fallbacks:
 * the initial back stack holds one item for the initial app type, while the empty back stack holds
 * no items. The empty one is returned when the algo file parser recognises the link without a
 * configuration, or when no parser or handler claims the link.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Automate;
using Mobile.Infrastructure.Automate;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Chat.Attachments;
using Mobile.Infrastructure.DeepLinks;
using Mobile.Infrastructure.DeepLinks.UniversalDeepLinkParser;
using Mobile.ViewModels.Services.Navigation;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Navigation
{
    [UsedImplicitly]
    [Export(InstanceKind.SingleInstance, typeof(IStartupBackStackConfigurationFactory))]
    public class StartupBackStackConfigurationFactory : IStartupBackStackConfigurationFactory
    {
        private readonly IAlgoFileUriParser _algoFileUriParser;
        private readonly IAutomateAppEnabilityProvider _automateAppEnabilityProvider;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IUniversalDeepLinkParser _deepLinkParser;
        private readonly IInitialAppTypeProvider _initialAppTypeProvider;
        private readonly IInvitePlatformDeepLinkHandler _invitePlatformDeepLinkHandler;
        private readonly IReferralDeeplinkHandler _referralDeeplinkHandler;
        private readonly ISharedAttachmentUriParser _sharedAttachmentUriParser;
        private readonly IStartupDeeplinkAccountHandler _startupDeeplinkAccountHandler;

        public StartupBackStackConfigurationFactory(
            IUniversalDeepLinkParser deepLinkParser,
            IInitialAppTypeProvider initialAppTypeProvider,
            IReferralDeeplinkHandler referralDeeplinkHandler,
            ISharedAttachmentUriParser sharedAttachmentUriParser,
            IStartupDeeplinkAccountHandler startupDeeplinkAccountHandler,
            IInvitePlatformDeepLinkHandler invitePlatformDeepLinkHandler,
            IAlgoFileUriParser algoFileUriParser,
            IBuildConfiguration buildConfiguration,
            IAutomateAppEnabilityProvider automateAppEnabilityProvider)
        {
            _deepLinkParser = deepLinkParser;
            _initialAppTypeProvider = initialAppTypeProvider;
            _referralDeeplinkHandler = referralDeeplinkHandler;
            _sharedAttachmentUriParser = sharedAttachmentUriParser;
            _startupDeeplinkAccountHandler = startupDeeplinkAccountHandler;
            _invitePlatformDeepLinkHandler = invitePlatformDeepLinkHandler;
            _algoFileUriParser = algoFileUriParser;
            _buildConfiguration = buildConfiguration;
            _automateAppEnabilityProvider = automateAppEnabilityProvider;
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(StartupBackStackConfigurationFactory));

        /// <summary>
        /// A null or empty link, or a link whose account cannot be found, falls back to the initial
        /// back stack. Any other exception from the account handler propagates to the caller.
        /// </summary>
        public async Task<IBackStackConfiguration> CreateAsync(string? link, IPublicCancellationToken cancellationToken)
        {
            if (link.IsNullOrEmpty())
            {
                _logger.Info("Link is null, return initial backstack");
                return CreateInitialBackStack();
            }

            // Narrows the nullable link after the empty check, so the handlers below receive a
            // non-null string.
            link = link.NotNull<string>();

            // The referral handler runs for every non-empty link, before the account check, so it
            // still sees links that later fall back to the initial stack.
            _referralDeeplinkHandler.Handle(link);
            try
            {
                await _startupDeeplinkAccountHandler.HandleAsync(link, cancellationToken);
            }
            catch (AccountNotFoundStartupException)
            {
                _logger.Info("Account not found, return initial backstack");
                return CreateInitialBackStack();
            }

            var backStackConfiguration = await ParseAsync(link, cancellationToken);

            return backStackConfiguration is not null
                ? backStackConfiguration
                : CreateInitialBackStack();
        }

        public IBackStackConfiguration CreateInitialBackStack()
        {
            return new BackStackConfiguration(
                new BackStackConfigurationItem(_initialAppTypeProvider.AppType));
        }

        /// <summary>
        /// Order matters here: a universal deep link wins over an algo file link, which wins over a
        /// shared attachment, which wins over an invite link. Each later parser is asked only when
        /// every earlier one has declined.
        /// </summary>
        private async Task<IBackStackConfiguration?> ParseAsync(string link, IPublicCancellationToken cancellationToken)
        {
            var parsedConfiguration = await _deepLinkParser.ParseAsync(link, cancellationToken);

            if (parsedConfiguration is not null)
            {
                return parsedConfiguration;
            }

            var (wasParsed, backStackConfiguration) = await _algoFileUriParser.TryParseAsync(link, cancellationToken);
            if (wasParsed)
            {
                // A recognised algo file link stops the chain even without a configuration. It
                // yields an empty back stack instead of trying the attachment and invite parsers.
                return backStackConfiguration ?? CreateEmptyBackStack();
            }

            // Shared attachment links are considered only when chat is enabled in the build.
            // Otherwise the link goes straight on to the invite handler.
            if (_buildConfiguration.ChatEnabled)
            {
                var attachmentConfiguration = await _sharedAttachmentUriParser.ParseAsync(link);
                if (attachmentConfiguration is not null)
                {
                    return attachmentConfiguration;
                }
            }

            var invitePlatformBackStackConfiguration = await _invitePlatformDeepLinkHandler.HandleAsync(link, cancellationToken);

            return invitePlatformBackStackConfiguration is not null
                ? invitePlatformBackStackConfiguration
                : CreateEmptyBackStack();
        }

        /// <summary>
        /// This stack has no items at all, unlike CreateInitialBackStack, which always carries one
        /// item.
        /// </summary>
        private IBackStackConfiguration CreateEmptyBackStack()
        {
            return new BackStackConfiguration(Array.Empty<BackStackConfigurationItem>());
        }
    }
}
