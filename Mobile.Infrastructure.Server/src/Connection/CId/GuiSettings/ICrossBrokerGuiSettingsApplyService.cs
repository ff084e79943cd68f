using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Server.Connection.CId.GuiSettings
{
    /// <summary>
    /// Провайдер применения GUI настроек из кэша или составляющий их.
    /// </summary>
    public interface ICrossBrokerGuiSettingsApplyService
    {
        /// <summary>
        /// Works per broker name. The implementation decides whether anything needs loading or
        /// applying.
        /// </summary>
        Task LoadAndApplyGuiSettingsIfRequiredAsync(string brokerName, IPublicCancellationToken cancellationToken);
    }
}
