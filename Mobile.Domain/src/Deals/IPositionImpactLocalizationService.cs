/*
 * Turns a position impact, which may be null, into a localized string.
 */
namespace Mobile.Domain.Deals
{
    public interface IPositionImpactLocalizationService
    {
        string Localize(PositionImpact? positionImpact);
    }
}
