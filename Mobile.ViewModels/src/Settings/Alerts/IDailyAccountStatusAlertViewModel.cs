
/*
 * Extends IEmailAlertViewModel with no members of its own, so the daily account status alert gets
 * a distinct type.
 */
namespace Mobile.ViewModels.Settings.Alerts
{
    public interface IDailyAccountStatusAlertViewModel : IEmailAlertViewModel
    {
    }
}
