using System;
using System.Threading.Tasks;
using Core.GuiSettings.Model;

namespace Mobile.Domain.Broker
{
    public interface IBrokerContactInfoProvider
    {
        /// <summary>
        /// The broker's contact section of the GUI settings, once they are loaded.
        /// </summary>
        Task<ContactInformation> GetContactInformation();
    }
}
