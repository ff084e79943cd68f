/*
 * A GUI settings storage implementation that declares no members of its own.
 */
namespace Mobile.Domain.Repositories
{
    public class AccountCreationGuiSettingsStorage : IAccountCreationGuiSettingsStorage
    {
    }
}
