/*
 * Every method takes an immutable simplified broker name and returns a string path into the GUI
 * settings JSON for one settings section, so each section can be located per broker without
 * loading the others.
 */
namespace Mobile.Infrastructure.Server.GuiSettings
{
    /// <summary>
    /// The interface provides GUI settings paths in JSON object.
    /// </summary>
    public interface IGuiSettingsJsonPathService
    {
        /// <summary>
        /// Account creation has separate path methods for demo and live accounts.
        /// </summary>
        string GetCreateDemoAccount(string immutableSimplifiedBrokerName);

        string GetCreateLiveAccount(string immutableSimplifiedBrokerName);

        string GetCharts(string immutableSimplifiedBrokerName);

        string GetFundsManagement(string immutableSimplifiedBrokerName);

        string GetPELLARO(string immutableSimplifiedBrokerName);

        string GetLeverages(string immutableSimplifiedBrokerName);

        string GetDepositCurrencies(string immutableSimplifiedBrokerName);

        string GetLanguage(string immutableSimplifiedBrokerName);

        string GetProfileManagement(string immutableSimplifiedBrokerName);

        string GetInfo(string immutableSimplifiedBrokerName);

        string GetPartners(string immutableSimplifiedBrokerName);

        string GetJurisdiction(string immutableSimplifiedBrokerName);

        string GetPopularMarketsPerCountry(string immutableSimplifiedBrokerName);

        string GetContactInformation(string immutableSimplifiedBrokerName);

        string GetBrokerOAuth(string immutableSimplifiedBrokerName);

        /// <summary>
        /// Live and demo deposit currencies each have a path method of their own, next to the
        /// general GetDepositCurrencies.
        /// </summary>
        string GetLiveDepositCurrencies(string immutableSimplifiedBrokerName);

        string GetDemoDepositCurrencies(string immutableSimplifiedBrokerName);
    }
}
