/*
 * Decides whether the deposit and withdrawal menu entries use the default flow or an external
 * browser. The value is recalculated after the account environment source invalidates or the
 * funds-management settings section changes readiness. Live accounts follow the build's embedded
 * deposit/withdrawal setting, and other accounts follow the settings section. Builds with broker
 * OAuth always get Default.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Core.Tools.Threading.Asserts;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.FundsManagement;
using Mobile.Domain.Account;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Parameters;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw
{
    [Export(typeof(IDepositWithdrawalMenuTypeValueSource))]
    public class DepositWithdrawalMenuTypeValueSource : ValueSource<DepositWithdrawalMenuType>, IDepositWithdrawalMenuTypeValueSource
    {
        private readonly IAccountEnvironmentValueSource _accountEnvironmentValueSource;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IGuiSettings<FundsManagementSettingsSection> _fundsManagementSettingsSection;

        public DepositWithdrawalMenuTypeValueSource(IAccountEnvironmentValueSource accountEnvironmentValueSource,
            IBuildConfiguration buildConfiguration,
            IGuiSettings<FundsManagementSettingsSection> fundsManagementSettingsSection)
        {
            _accountEnvironmentValueSource = accountEnvironmentValueSource;
            _buildConfiguration = buildConfiguration;
            _fundsManagementSettingsSection = fundsManagementSettingsSection;
            _accountEnvironmentValueSource.Invalidated += Invalidate;
            _fundsManagementSettingsSection.IsReadyChanged += Invalidate;
        }

        protected override DepositWithdrawalMenuType CalculateValue()
        {
            // Broker OAuth takes precedence over every other rule, so nothing below is consulted
            // in such builds.
            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                return DepositWithdrawalMenuType.Default;
            }
            if (_accountEnvironmentValueSource.Value == EnvironmentType.Live)
            {
                // For a live account, a missing embedded configuration or one with IsEnabled false
                // gives ExternalBrowser; only IsEnabled true gives Default.
                return _buildConfiguration.EmbeddedDepositWithdrawalConfiguration?.IsEnabled == true ? DepositWithdrawalMenuType.Default : DepositWithdrawalMenuType.ExternalBrowser;
            }

            // Non-live accounts reach this point, including a null environment. Until the settings
            // are ready, the result is Default.
            if (!_fundsManagementSettingsSection.IsReady)
            {
                return DepositWithdrawalMenuType.Default;
            }

            // The null-conditional check makes a missing demo section count as false, so only an
            // explicit OpenWebPage true selects ExternalBrowser.
            var openWebPage = _fundsManagementSettingsSection.Section.DemoDepositWithdrawal?.OpenWebPage == true;
            return openWebPage ? DepositWithdrawalMenuType.ExternalBrowser : DepositWithdrawalMenuType.Default;
        }
    }
}
