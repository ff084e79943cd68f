/*
 * Reads the query string of an incoming deep link and hands its values to three stores. A nickname
 * goes to the sponsor repository together with the whole link, the utm values go to the utm
 * storage, and a non-blank token goes to the OAuth token storage. The parsed query is kept so that
 * TryGetNickname, called after SaveIBParametersFromDeepLinkIfExist, answers from the latest link.
 * A null or unparsable link resets that state to null.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Social;
using Mobile.ViewModels.Services.Advertising;

namespace Mobile.Infrastructure.Partner
{
	[Export(typeof(IMiriNexDeepLinkIBParametersDetector))]
	public class MiriNexDeepLinkIBParametersDetector : IMiriNexDeepLinkIBParametersDetector
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MiriNexDeepLinkIBParametersDetector));
		
		private const string NicknameParameterName = "u";
		private const string UtmTermParameterName = "utm_term";
		private const string UtmGclidParameterName = "utm_gclid";
		private const string UtmSourceParameterName = "utm_source";
		private const string UtmMediumParameterName = "utm_medium";
		private const string UtmCampaignParameterName = "utm_campaign";
		private const string TokenParameterName = "token";
		
		private readonly IOAuthTokenStorage _oAuthTokenStorage;
		private readonly ISponsorInfoRepository _sponsorInfoRepository;
		private readonly IUtmParametersStorage _utmParametersStorage;
		/// <summary>
		/// Replaced on every SaveIBParametersFromDeepLinkIfExist call, including with null, so
		/// TryGetNickname answers only for the most recent link.
		/// </summary>
		private NameValueCollection? _parameters;
		
		public MiriNexDeepLinkIBParametersDetector(ISponsorInfoRepository sponsorInfoRepository, IUtmParametersStorage utmParametersStorage,
			IOAuthTokenStorage oAuthTokenStorage)
		{
			_sponsorInfoRepository = sponsorInfoRepository;
			_utmParametersStorage = utmParametersStorage;
			_oAuthTokenStorage = oAuthTokenStorage;
		}

		public void SaveIBParametersFromDeepLinkIfExist(string deepLink)
		{
			_parameters = GetAllParameters(deepLink);
			if (_parameters == null)
				return;

			SaveIBParameters(_parameters, deepLink);
		}

		public bool TryGetNickname(out string nickname)
		{
			if (_parameters == null)
			{
				nickname = string.Empty;
				return false;
			}

			// A missing parameter becomes an empty string, and HasChars then decides the result,
			// for example "?u=bob" yields "bob".
			nickname = _parameters[NicknameParameterName] ?? string.Empty;
			return nickname.HasChars();
		}

		private void SaveIBParameters(NameValueCollection parameters, string deepLink)
		{
			var nickname = parameters[NicknameParameterName];
			// Only a missing nickname is skipped, because "?u=" parses to an empty string, which
			// is still passed on.
			if (nickname != null)
				_sponsorInfoRepository.AttributeWithLink(nickname, deepLink);

			// Called for every parsed link, and any missing utm value is passed as null.
			_utmParametersStorage.SetParameters(parameters[UtmSourceParameterName], parameters[UtmMediumParameterName],
				parameters[UtmCampaignParameterName], parameters[UtmTermParameterName], parameters[UtmGclidParameterName]);

			var token = parameters[TokenParameterName];
			if (!string.IsNullOrWhiteSpace(token))
				_oAuthTokenStorage.Set(token);
		}

		private static NameValueCollection? GetAllParameters(string deepLink)
		{
			try
			{
				if (deepLink == null)
					return null;

				// A relative or malformed string makes the Uri constructor throw
				// UriFormatException, which derives from FormatException and is caught below. The
				// leading "?" of Query is accepted by ParseQueryString.
				var uri = new Uri(deepLink);
				var parameters = HttpUtility.ParseQueryString(uri.Query);
				return parameters;
			}
			catch (FormatException ex)
			{
				_logger.Info("Deep link is not a valid URI", ex.Message);
				return null;
			}
		}
	}
}
