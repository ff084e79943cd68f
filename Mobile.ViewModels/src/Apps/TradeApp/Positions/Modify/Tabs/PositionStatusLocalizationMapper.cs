/*
 * Converts position statuses to localized text and back.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trade;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    [Export(InstanceKind.Singleton, typeof(IPositionStatusLocalizationMapper))]
    public class PositionStatusLocalizationMapper : IPositionStatusLocalizationMapper
    {
        /// <summary>
        /// Open and Closed get their own strings; a null status and any other enum value both yield
        /// NA.
        /// </summary>
        public string ToString(PositionStatus? value)
        {
            if (value.HasValue)
            {
                switch (value.Value)
                {
                    case PositionStatus.Open:
                        return MobileStrings.Open;

                    case PositionStatus.Closed:
                        return MobileStrings.Closed;

                    default:
                        return MobileStrings.NA;
                }
            }

            return MobileStrings.NA;
        }

        /// <summary>
        /// Only an exact match with the localized Open string gives Open; any other text, including
        /// NA, maps to Closed.
        /// </summary>
        public PositionStatus ToValue(string value) =>
            value == MobileStrings.Open ? PositionStatus.Open : PositionStatus.Closed;
    }
}
