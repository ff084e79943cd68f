/*
 * Take-profit protection view model that adds nothing to the shared contract.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionTakeProfitViewModel : IModifyPositionProtectionViewModel, INotifyPropertyChanged
    {
    }
}
