/*
 * Builds finished Elronex URLs: it takes a template from the templates provider and passes it with
 * the one-time token to the formatter.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    [Export(typeof(IElronexUrlsProvider))]
    public sealed class ElronexUrlsProvider : IElronexUrlsProvider
    {
        private readonly IElronexUrlsFormatter _urlsFormatter;
        private readonly IElronexUrlTemplatesProvider _urlTemplatesProvider;
        
        public ElronexUrlsProvider(IElronexUrlTemplatesProvider urlTemplatesProvider, IElronexUrlsFormatter urlsFormatter)
        {
            _urlTemplatesProvider = urlTemplatesProvider;
            _urlsFormatter = urlsFormatter;
        }

        /// <summary>
        /// The token picks the template. When oneTimeToken.HasChars() is false, the tokenless
        /// account-opening template is requested instead of the token one.
        /// </summary>
        public string GetCreateAccountUrl(EnvironmentType environmentType, string oneTimeToken)
        {
            string urlTemplate = _urlTemplatesProvider.GetCreateAccountUrlTemplate(environmentType, oneTimeToken.HasChars());
            return _urlsFormatter.Format(urlTemplate, oneTimeToken);
        }
        
        /// <summary>
        /// This method and the next always take a token template, so the given token is substituted
        /// as is, and an empty one just removes the "{0}" placeholder.
        /// </summary>
        public string GetMyELRONEXUrl(string oneTimeToken)
        {
            string urlTemplate = _urlTemplatesProvider.GetMyELRONEXUrlTemplate();
            return _urlsFormatter.Format(urlTemplate, oneTimeToken);
        }
        
        public string GetQuickDepositUrl(string oneTimeToken)
        {
            string urlTemplate = _urlTemplatesProvider.GetQuickDepositUrlTemplate();
            return _urlsFormatter.Format(urlTemplate, oneTimeToken);
        }
    }
}
