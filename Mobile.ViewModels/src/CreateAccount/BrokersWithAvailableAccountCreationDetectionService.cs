/*
 * Decides whether a broker configuration permits account creation in the current build, and logs
 * the flags involved before deciding. A suspended broker is always refused. In a BigCrossBroker
 * build, a broker excluded from it is also refused. The broker whose immutable simplified name
 * matches the build's original one is accepted whatever its enabled flag says. Any other broker
 * follows its own IsAccountCreationEnabled flag.
 */
namespace Mobile.ViewModels.CreateAccount
{
	using Core.BrokerConfiguration;
	using Core.Container.Attributes;
	using Core.Tools.Application.Instrumentation.Log;
	using Domain.Application.Configuration;

	[Export(typeof(IBrokersWithAvailableAccountCreationDetectionService), InstanceKind.InstancePerScope)]
	public sealed class BrokersWithAvailableAccountCreationDetectionService : IBrokersWithAvailableAccountCreationDetectionService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BrokersWithAvailableAccountCreationDetectionService));
		private readonly IBuildConfiguration _buildConfiguration;

		public BrokersWithAvailableAccountCreationDetectionService(IBuildConfiguration buildConfiguration)
		{
			_buildConfiguration = buildConfiguration;
		}

		public bool CanCreateAccount(IBrokerConfiguration brokerConfiguration)
		{
			bool isSuspended = brokerConfiguration.IsSuspended;

			_logger.Info(
				$"Name = {brokerConfiguration.Name}, IsSuspended={isSuspended}, " +
				$"IsExcludedFromBigCrossBroker = {brokerConfiguration.IsExcludedFromBigCrossBroker}, " +
				$"IsAccountCreationEnabled = {brokerConfiguration.IsAccountCreationEnabled}");

			if (isSuspended)
				return false;

			if (_buildConfiguration.CrossBrokerType == CrossBrokerType.BigCrossBroker && brokerConfiguration.IsExcludedFromBigCrossBroker)
				return false;

			// This check comes after the suspension and exclusion checks, so even the build's own
			// broker is refused when suspended or excluded.
			if (_buildConfiguration.OriginalImmutableSimplifiedName == brokerConfiguration.ImmutableSimplifiedName)
				return true;

			return brokerConfiguration.IsAccountCreationEnabled;
		}
	}
}
