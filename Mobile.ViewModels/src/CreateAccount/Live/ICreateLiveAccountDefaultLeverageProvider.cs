/*
 * Default leverage provider for live accounts; it adds no members.
 */
namespace Mobile.ViewModels.CreateAccount.Live
{
    public interface ICreateLiveAccountDefaultLeverageProvider : ICreateAccountDefaultLeverageProvider
    {
    }
}
