/*
 * Decides whether the leverage info message is shown on the live-account form. It shows only when
 * the build enables KYC scoring and the appropriateness pass is not true, and it recalculates on
 * the main thread whenever the appropriateness source invalidates. Dispose drops that
 * subscription.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.CreateAccount.Live
{
	[Export(typeof(ICreateLiveAccountLeverageInfoMessageVisibilityValueSource), InstanceKind.InstancePerDependency)]
	public class CreateLiveAccountLeverageInfoMessageVisibilityValueSource : ValueSourcePerDependency<bool>,
		ICreateLiveAccountLeverageInfoMessageVisibilityValueSource
	{
		private readonly IKycProfileManagementAppropriatenessPassValueSource _appropriatenessPassValueSource;
		private readonly IBuildConfiguration _buildConfiguration;

		public CreateLiveAccountLeverageInfoMessageVisibilityValueSource(IBuildConfiguration buildConfiguration,
			IKycProfileManagementAppropriatenessPassValueSource appropriatenessPassValueSource) : base(ThreadKind
				.MainThread)
		{
			_buildConfiguration = buildConfiguration;
			_appropriatenessPassValueSource = appropriatenessPassValueSource;
			_appropriatenessPassValueSource.Invalidated += OnInvalidated;
		}

		protected override bool CalculateValue()
		{
			if (_buildConfiguration.IsKycScoringEnable)
			{
				// The != true test counts a null, not-yet-known result the same as a failed test,
				// so the message stays visible until a pass is confirmed.
				return _appropriatenessPassValueSource.Value != true;
			}

			return false;
		}

		private void OnInvalidated()
		{
			Invalidate();
		}

		public override void Dispose()
		{
			_appropriatenessPassValueSource.Invalidated -= OnInvalidated;
			base.Dispose();
		}
	}
}
