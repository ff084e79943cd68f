/*
 * Shows the maintenance message and a countdown built from the view model's hour, minute and
 * second. Each of the three values has its own one-way binding, and every one of them rebuilds the
 * whole time string from the current view model.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.MaintenanceMode;

namespace Mobile.Droid.miriNex.Views.Pages
{
    /// <summary>Maintenance: the message and the time left until the service is back.</summary>
    public class MaintenanceModeView : BaseFullScreenFragment<IMaintenanceModeViewModel>
    {
        protected override int LayoutId => Resource.Layout.maintenance_mode;

        private TextView MessageText => FindViewById<TextView>(Resource.Id.Maintenance_MessageText);
        private TextView TimeText => FindViewById<TextView>(Resource.Id.Maintenance_TimeText);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IMaintenanceModeViewModel>, IMaintenanceModeViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(MessageText, vm => vm.MaintenanceMessage)
                      .BindOneWay(TimeText, (v, hour) => v.Text = Time(), vm => vm.Hour)
                      .BindOneWay(TimeText, (v, minute) => v.Text = Time(), vm => vm.Minute)
                      .BindOneWay(TimeText, (v, second) => v.Text = Time(), vm => vm.Second);
        }

        /// <summary>
        /// Reads all three parts from DataContext rather than the value passed in, so a change to
        /// any part refreshes the full text. Each part is padded to two digits, so 1, 5 and 9 give
        /// "01:05:09". With no view model the text is empty.
        /// </summary>
        private string Time() => DataContext == null ? string.Empty : $"{DataContext.Hour:00}:{DataContext.Minute:00}:{DataContext.Second:00}";
    }
}
