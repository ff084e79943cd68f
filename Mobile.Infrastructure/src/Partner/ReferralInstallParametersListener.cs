/*
 * Receives install referral parameters from Branch and from Firebase dynamic links, each with its
 * own key names, and passes both to ParseParameters. That method requires a trader id that parses
 * as a long and a non-null plant id. Only then is the pair stored in the third-party storage, on
 * the main thread. The storage is created through Lazy the first time a valid pair arrives.
 */
using System.Collections.Generic;
using Mobile.Infrastructure.Analytic.CustomInAppEvents;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Infrastructure.Conversion;
using System;

namespace Mobile.Infrastructure.Partner
{
    public class ReferralInstallParametersListener : IBranchParametersListener, IFirebaseDynamicLinkParametersListener
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ReferralInstallParametersListener));
        private const string FirebaseTraderIdParameterKey = "referralId";
        private const string FirebasePlantIdParameterKey = "referralPlantId";
        private const string TraderIdParameterName = "af_sub4";
        private const string PlantIdParameterName = "af_sub3";
        private readonly Lazy<IThirdPartyIBParametersStorage> _ibParametersStorage;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public ReferralInstallParametersListener(IMainThreadDispatcher mainThreadDispatcher, Lazy<IThirdPartyIBParametersStorage> ibParametersStorage)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _ibParametersStorage = ibParametersStorage;
        }

        public void OnBranchParametersReceived(IDictionary<string, object> data)
        {
            // Branch callbacks must arrive on the UI thread. The Firebase handler has no such
            // check, and ParseParameters dispatches to the main thread for both.
            ThreadAssert.IsUI();
            var traderId = data.GetItemOrDefault(TraderIdParameterName);
            var plantId = data.GetItemOrDefault(PlantIdParameterName);
            _logger.Info($"Received Branch parameters: traderId = {traderId}, plantId = {plantId}");
            // Branch values are objects, so they are converted to strings, and a numeric 12345
            // becomes "12345", which parses below.
            ParseParameters(traderId?.ToString(), plantId?.ToString());
        }

        public void OnFirebaseDynamicLinkParametersReceived(IDictionary<string, string> data)
        {
            var traderId = data.GetItemOrDefault(FirebaseTraderIdParameterKey);
            var plantId = data.GetItemOrDefault(FirebasePlantIdParameterKey);
            _logger.Info("Received Firebase dynamic link parameters: traderId = " + traderId + ", plantId = " + plantId);
            ParseParameters(traderId, plantId);
        }

        private void ParseParameters(string? traderIdString, string? plantId)
        {
            if (traderIdString == null)
                return;
            // "12345" stores 12345, while "abc", "" or a value outside long's range is dropped
            // without logging. An empty plant id passes the null check and is stored.
            if (!long.TryParse(traderIdString, out var traderId))
                return;
            if (plantId == null)
                return;
            // The work is queued and not awaited, so the storage changes after this method
            // returns.
            _mainThreadDispatcher.ExecuteAsync(() => // UiThread!
            {
                _ibParametersStorage.Value.SetParameters(traderId, plantId);
            });
        }
    }
}
