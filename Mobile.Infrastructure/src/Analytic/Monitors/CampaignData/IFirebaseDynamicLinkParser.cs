/*
 * Declares parsing a link string into an object-valued dictionary of UTM parameters.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
    public interface IFirebaseDynamicLinkParser
    {
        Dictionary<string, object> TryToParseLinkWithUtmParameters(string link);
    }
}
