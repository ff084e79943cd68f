/*
 * Supplies the fixed localized title, content text and analytics screen id for the
 * not-allowed-in-location dialog; it holds no state or commands.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Dialogs.NotAllowedInLocation
{
    [Export(typeof(INotAllowedInLocationDialogViewModel), InstanceKind.PerDependency)]
    public sealed class NotAllowedInLocationDialogViewModel : ViewModel, INotAllowedInLocationDialogViewModel
    {
        public string Title => MobileStrings.Generic_Warning;
        public string Content => MobileStrings.BrokerNotAllowedInLocation;
        public string AnalyticScreenId => "NotAllowedInLocationDialog";
    }
}
