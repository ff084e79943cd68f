/*
 * Builds the file paths of the JSON files that hold each GUI settings section of a broker. Every
 * public getter passes a fixed section name to GetPathForName. GetPathForName joins that name with
 * the broker's immutable simplified name into a file name inside the GUI settings folder reported
 * by the application settings folder service. The folder is asked for on each call rather than
 * stored.
 */
using System.IO;
using Core.GuiSettings.Model;
using Mobile.Domain.Application;

namespace Mobile.Infrastructure.Server.GuiSettings
{
    public class GuiSettingsJsonPathService : IGuiSettingsJsonPathService
    {
        private const string Extension = ".json";
        private readonly IApplicationSettingsFolderPathService _applicationSettingsFolderPathService;

        public GuiSettingsJsonPathService(IApplicationSettingsFolderPathService applicationSettingsFolderPathService)
        {
            _applicationSettingsFolderPathService = applicationSettingsFolderPathService;
        }

        /// <summary>
        /// Section names are literal strings, so renaming a getter does not change the file it
        /// points to, while editing a string does.
        /// </summary>
        public string GetCreateDemoAccount(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "CreateDemoAccount");
        }

        public string GetCreateLiveAccount(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "CreateLiveAccount");
        }

        public string GetCharts(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "Charts");
        }

        public string GetFundsManagement(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "FundsManagement");
        }

        public string GetPELLARO(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "PELLARO");
        }

        public string GetLeverages(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "Leverages");
        }

        /// <summary>
        /// DepositCurrencies is the general section; the live and demo deposit sections below each
        /// get a file of their own.
        /// </summary>
        public string GetDepositCurrencies(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "DepositCurrencies");
        }

        public string GetBrokerOAuth(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "BrokerOAuth");
        }

        public string GetLiveDepositCurrencies(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "LiveDepositCurrencies");
        }

        public string GetDemoDepositCurrencies(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "DemoDepositCurrencies");
        }

        public string GetLanguage(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "Language");
        }

        public string GetProfileManagement(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "ProfileManagement");
        }

        public string GetInfo(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "Info");
        }

        /// <summary>
        /// The file name Partners matches the GUISettingsStorage property that the embedded
        /// provider reads for IntroducingBrokersSettingsSection.
        /// </summary>
        public string GetPartners(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "Partners");
        }

        public string GetJurisdiction(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "Jurisdiction");
        }

        public string GetPopularMarketsPerCountry(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "PopularMarketsPerCountry");
        }

        public string GetContactInformation(string immutableSimplifiedBrokerName)
        {
            return GetPathForName(immutableSimplifiedBrokerName, "ContactInformation");
        }

        /// <summary>
        /// The section name comes first and the broker name second in the file name, so the files
        /// of every broker share one folder and are told apart by the broker part of the name;
        /// Path.Combine joins folder and file name with the platform's separator.
        /// </summary>
        private string GetPathForName(string immutableSimplifiedBrokerName, string fileName)
        {
            return Path.Combine(_applicationSettingsFolderPathService.GetOrCreateGUISettingsFolder(),
                $"{fileName}.{immutableSimplifiedBrokerName}..json");
        }
    }
}
