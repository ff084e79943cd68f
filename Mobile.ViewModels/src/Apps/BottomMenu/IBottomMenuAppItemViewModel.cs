/*
 * Bottom menu item for an app, exposing its AppKind, whether it is selected, and the badge text.
 */
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    public interface IBottomMenuAppItemViewModel : IBottomMenuItemViewModel
    {
        AppKind AppKind { get; }
        bool IsSelected { get; }
        string BadgeValue { get; }
    }
}
