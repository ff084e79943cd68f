/*
 * Turns a TradeSide into localized text, in normal or upper-case form.
 */
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Localization
{
    public interface ITradeSideLocalizationService
    {
        string ToLocalizedString(TradeSide tradeSide);

        string ToLocalizedStringUpper(TradeSide tradeSide);
    }
}
