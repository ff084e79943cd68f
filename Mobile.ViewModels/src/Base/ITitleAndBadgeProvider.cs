/*
 * Title provider that adds a badge text string.
 */
namespace Mobile.ViewModels.Base
{
    public interface ITitleAndBadgeProvider : ITitleProvider
    {
        string BadgeText { get; }
    }
}
