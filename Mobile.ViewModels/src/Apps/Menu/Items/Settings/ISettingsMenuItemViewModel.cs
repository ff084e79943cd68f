/*
 * A menu item that also exposes a non-null culture name.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.Menu.Items.Settings
{
    public interface ISettingsMenuItemViewModel : IMenuItemViewModelBase
    {
        [NotNull] string CultureName { get; }
    }
}
