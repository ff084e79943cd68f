
/*
 * Properties storage for demo account creation; it adds no members.
 */
namespace Mobile.ViewModels.CreateAccount
{
    public interface ICreateDemoAccountPropertiesStorage : ICreateAccountPropertiesStorage
    {
    }
}
