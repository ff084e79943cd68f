/*
 * Gives the title shown for an indicator group. IndicesHidden shows as Indices, and every other
 * group shows its enum member name, so renaming a member changes the text users see.
 */
using Mobile.Indicators.Attributes;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public static class IndicatorGroupTypeExtensions
    {
        /// <summary>
        /// The group title in the add-indicator list.
        /// </summary>
        public static string ToDisplayName(this IndicatorGroupType groupType)
        {
            switch (groupType)
            {
                case IndicatorGroupType.IndicesHidden:
                    return "Indices";
                default:
                    return groupType.ToString();
            }
        }
    }
}
