/*
 * Selects which kind of account to create: demo or live.
 */
namespace Mobile.ViewModels.CreateAccount
{
    public enum AccountCreationType
    {
        Demo, Live
    }
}
