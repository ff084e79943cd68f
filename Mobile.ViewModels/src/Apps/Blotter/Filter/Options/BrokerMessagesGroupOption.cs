/*
 * TypeFilterOption over the given item types, with an extra SettingsVisible flag set at
 * construction. It implements IBrokerMessagesGroupOption, which the option view model factory maps
 * to a group view model opening BrokerMessagesViewModel.
 */
using Mobile.Domain.Blotter.Events;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    public class BrokerMessagesGroupOption : TypeFilterOption, IBrokerMessagesGroupOption
    {
        public BrokerMessagesGroupOption(IMutableFilter filter,
                                         string title,
                                         bool settingsVisible,
                                         params BlotterItemType[] itemTypes)
            : base(filter, title, itemTypes)
        {
            SettingsVisible = settingsVisible;
        }

        public bool SettingsVisible { get; }
    }
}
