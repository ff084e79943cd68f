/*
 * Value source giving the leverages offered for live accounts.
 */
namespace Mobile.ViewModels.CreateAccount.Live
{
    public interface ICreateLiveAccountLeveragesValueSource : Mobile.Domain.ValueSources.IValueSource<int[]>
    {
    }
}
