/*
 * Maps a position impact to localized text: Opening and Closing get their own strings, and any
 * other value, or null, gets the empty string.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Domain.Deals
{
    public class PositionImpactLocalizationService : IPositionImpactLocalizationService
    {
        /// <summary>Empty for a deal without impact (not filled).</summary>
        public string Localize(PositionImpact? positionImpact)
        {
            // A null argument matches no case and falls through to default.
            switch (positionImpact)
            {
                case PositionImpact.Opening:
                    return MobileStrings.Open;
                case PositionImpact.Closing:
                    return MobileStrings.Close;
                default:
                    return string.Empty;
            }
        }
    }
}
