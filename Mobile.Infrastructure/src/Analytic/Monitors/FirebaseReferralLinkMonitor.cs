/*
 * Turns the current dynamic link from the links provider into query-string parameters and hands
 * them to the parameters listener. The constructor subscribes to LinkChanged and then runs the
 * handler once straight away, so a link set before construction is parsed too. Each pass reads
 * Link, builds a Uri, parses its query and forwards the dictionary only when parsing succeeded. A
 * null link or any exception ends the pass with a log entry and nothing forwarded. Dispose removes
 * the subscription.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Infrastructure.Analytic.CustomInAppEvents;
using Mobile.Infrastructure.Http;

namespace Mobile.Infrastructure.Analytic.Monitors
{
    [Export(typeof(IFirebaseReferralLinkMonitor))]
    public class FirebaseReferralLinkMonitor : IFirebaseReferralLinkMonitor
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FirebaseReferralLinkMonitor));
        private readonly IFirebaseDynamicLinkParametersListener _firebaseDynamicLinkParametersListener;
        private readonly IFirebaseDynamicLinksProvider _firebaseDynamicLinksProvider;

        public FirebaseReferralLinkMonitor(IFirebaseDynamicLinksProvider firebaseDynamicLinksProvider,
            IFirebaseDynamicLinkParametersListener firebaseDynamicLinkParametersListener)
        {
            _firebaseDynamicLinksProvider = firebaseDynamicLinksProvider;
            _firebaseDynamicLinkParametersListener = firebaseDynamicLinkParametersListener;

            _firebaseDynamicLinksProvider.LinkChanged += OnLinkChanged;

            // Handles a link that already exists; without this call it would be parsed only after
            // the next change.
            OnLinkChanged();
        }

        private void OnLinkChanged()
        {
            _logger.Info($"Try to parse dynamic link {_firebaseDynamicLinksProvider.Link}");

            var queryString = TryToGetParameters();

            // Null covers both a missing link and a parse failure; the listener is not called in
            // either case.
            if (queryString == null)
                return;

            _firebaseDynamicLinkParametersListener.OnFirebaseDynamicLinkParametersReceived(queryString);
        }

        private Dictionary<string, string> TryToGetParameters()
        {
            try
            {
                if (_firebaseDynamicLinksProvider.Link == null)
                {
                    _logger.Info("Link is null, that's why we can't parse it");

                    return null;
                }

                // The Uri constructor throws for a relative or malformed string, and the catch
                // below turns that into a null result.
                var uri = new Uri(_firebaseDynamicLinksProvider.Link);
                var queryString = PclHttpUtility.ParseQueryString(uri);

                return queryString;
            }
            catch (Exception)
            {
                // The exception itself is discarded; only the raw link text is logged.
                _logger.Info($"Failed to parse dynamic link {_firebaseDynamicLinksProvider.Link}");

                return null;
            }
        }

        public void Dispose()
        {
            _firebaseDynamicLinksProvider.LinkChanged -= OnLinkChanged;
        }
    }
}
