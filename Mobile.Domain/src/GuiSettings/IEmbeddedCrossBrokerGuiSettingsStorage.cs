/*
 * Looks up GUI settings section providers stored for other brokers by immutable simplified broker
 * name, and gives the original broker's provider separately.
 */
using System.Diagnostics.CodeAnalysis;
using Core.GuiSettings.Model;

namespace Mobile.Domain.GuiSettings
{
    public interface IEmbeddedCrossBrokerGuiSettingsStorage
    {
        bool TryGetGuiSectionsProvider(
            string immutableSimplifiedBrokerName,
            [NotNullWhen(true)] out IGuiSettingsSectionsProvider sectionsProvider);
  
        IGuiSettingsSectionsProvider GetOriginalBrokerGuiSectionsProvider();
    }
}
