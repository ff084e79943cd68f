/*
 * Boolean value source for whether the live leverage info message is shown.
 */
namespace Mobile.ViewModels.CreateAccount.Live
{
    public interface ICreateLiveAccountLeverageInfoMessageVisibilityValueSource : Mobile.Domain.ValueSources.IValueSource<bool>
    {
    }
}
