using Core.GuiSettings.Model;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Repositories
{
    /// <summary>
    /// The GUI settings of the broker an account is being created with.
    /// </summary>
    public interface ICrossBrokerAccountCreationGuiSettingsStorage : IReadyStatusProvider
    {
        T GetSection<T>() where T : ISettingsSection;
    }
}
