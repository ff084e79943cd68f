/*
 * Live account variant of the stored create-account form values.
 */
namespace Mobile.ViewModels.CreateAccount
{
    public class CreateLiveAccountMemento : CreateTradingAccountMementoBase
    {
    }
}
