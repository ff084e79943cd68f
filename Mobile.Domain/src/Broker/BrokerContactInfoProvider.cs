/*
 * Returns the broker's contact information from GUI settings. It awaits the settings' readiness
 * first, so Section is read only after that wait completes, and each call reads Section afresh.
 */
using System.Threading.Tasks;
using Core.GuiSettings.Model;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;

namespace Mobile.Domain.Broker
{
    public class BrokerContactInfoProvider : IBrokerContactInfoProvider
    {
        private readonly IGuiSettings<ContactInformation> _contactInformationSettings;

        public BrokerContactInfoProvider(IGuiSettings<ContactInformation> contactInformationSettings)
        {
            _contactInformationSettings = contactInformationSettings;
        }

        public async Task<ContactInformation> GetContactInformation()
        {
            await _contactInformationSettings.ReadyAsync();
            return _contactInformationSettings.Section;
        }
    }
}
