/*
 * A filter option for a broker messages group that also says whether its settings are visible.
 */
namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    public interface IBrokerMessagesGroupOption : IFilterOption
    {
        bool SettingsVisible { get; }
    }
}
