/*
 * Reads a referral trader id and plant id from a link's query string and stores them only when
 * both are present and the trader id parses as a long.
 */
using System;
using System.Web;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Infrastructure.Partner;

namespace Mobile.Infrastructure.DeepLinks
{
	/// <summary>
	/// Stores the referring trader from a link's "referralId" and "referralPlantId" query
	/// parameters, the same keys the install-parameters listener reads.
	/// </summary>
	public class ReferralDeeplinkHandler : IReferralDeeplinkHandler
	{
		private const string TraderIdParameterKey = "referralId";
		private const string PlantIdParameterKey = "referralPlantId";

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ReferralDeeplinkHandler));

		private readonly IThirdPartyIBParametersStorage _thirdPartyIBParametersStorage;

		public ReferralDeeplinkHandler(IThirdPartyIBParametersStorage thirdPartyIBParametersStorage)
		{
			_thirdPartyIBParametersStorage = thirdPartyIBParametersStorage;
		}

		public void Handle(string link)
		{
			// Links without a query string are ignored.
			var queryStart = link.IndexOf('?');
			if (queryStart < 0)
			{
				return;
			}

			// ParseQueryString skips the leading '?' and URL-decodes the values.
			var parameters = HttpUtility.ParseQueryString(link.Substring(queryStart));
			var traderIdString = parameters[TraderIdParameterKey];
			var plantId = parameters[PlantIdParameterKey];
			// The plant id stays a string; e.g. referralId=12 with referralPlantId=p stores 12 and
			// p, while a missing or non-numeric referralId stores nothing.
			if (string.IsNullOrEmpty(plantId) || !long.TryParse(traderIdString, out var traderId))
			{
				return;
			}

			_logger.Info($"Referral from link: traderId = {traderId}, plantId = {plantId}");
			_thirdPartyIBParametersStorage.SetParameters(traderId, plantId);
		}
	}
}
