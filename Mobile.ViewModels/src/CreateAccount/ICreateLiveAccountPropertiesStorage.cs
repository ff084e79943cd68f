
/*
 * Properties storage for live account creation; it adds no members.
 */
namespace Mobile.ViewModels.CreateAccount
{
    public interface ICreateLiveAccountPropertiesStorage : ICreateAccountPropertiesStorage
    {
    }
}
