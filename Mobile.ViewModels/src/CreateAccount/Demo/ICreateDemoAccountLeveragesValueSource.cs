/*
 * Value source giving the leverages offered for demo accounts.
 */
namespace Mobile.ViewModels.CreateAccount.Demo
{
    public interface ICreateDemoAccountLeveragesValueSource : Mobile.Domain.ValueSources.IValueSource<int[]>
    {
    }
}
