/*
 * Extracts the five UTM query parameters from a link into a dictionary with Firebase-prefixed
 * keys. The link is parsed as a Uri and its query string is read; if any of the five keys is
 * absent, the result is null. Any exception during parsing is logged with the link and also turned
 * into null, so callers only have to check for null.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Infrastructure.Http;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData;

[Export(InstanceKind.SingleInstance, typeof(IFirebaseDynamicLinkParser))]
public class FirebaseDynamicFirebaseDynamicLinkParser : IFirebaseDynamicLinkParser
{
    private const string FirebaseUtmSourceKey = "utm_source";
    private const string FirebaseUtmMediumKey = "utm_medium";
    private const string FirebaseUtmCampaignKey = "utm_campaign";
    private const string FirebaseUtmTermKey = "utm_term";
    private const string FirebaseUtmGclidKey = "utm_gclid";

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FirebaseDynamicFirebaseDynamicLinkParser));

    public Dictionary<string, object>? TryToParseLinkWithUtmParameters(string link)
    {
        try
        {
            var result = new Dictionary<string, object>();
            // new Uri throws for a relative or malformed link; the catch below turns that into a
            // null result.
            var queryString = PclHttpUtility.ParseQueryString(new Uri(link));
            // All five keys must be present. For example, a link with only utm_source and
            // utm_medium returns null, not a partial dictionary.
            if (!ContainsAllUrmParameters(queryString))
                return null;
            result.Add("FirebaseUtmSource", queryString[FirebaseUtmSourceKey]);
            result.Add("FirebaseUtmMedium", queryString[FirebaseUtmMediumKey]);
            result.Add("FirebaseUtmCampaign", queryString[FirebaseUtmCampaignKey]);
            result.Add("FirebaseUtmTerm", queryString[FirebaseUtmTermKey]);
            result.Add("FirebaseUtmGclid", queryString[FirebaseUtmGclidKey]);
            return result;
        }
        catch (Exception e)
        {
            _logger.Error(e, $"Given link: \"{link}\" parse failed.");
            return null;
        }
    }

    private static bool ContainsAllUrmParameters(IReadOnlyDictionary<string, string> queryString)
        => queryString.ContainsKey(FirebaseUtmSourceKey)
           && queryString.ContainsKey(FirebaseUtmMediumKey)
           && queryString.ContainsKey(FirebaseUtmCampaignKey)
           && queryString.ContainsKey(FirebaseUtmTermKey)
           && queryString.ContainsKey(FirebaseUtmGclidKey);
}
