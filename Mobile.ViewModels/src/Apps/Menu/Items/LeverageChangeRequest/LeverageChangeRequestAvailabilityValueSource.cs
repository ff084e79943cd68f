/*
 * Works out whether leverage change requests are available: true only when profile management is
 * available and the build configuration turns on both chat and leverage requests. This source
 * invalidates itself whenever the profile-management source does, so that value is recalculated on
 * its next read.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.Menu.Items.LeverageChangeRequest;

[Export(typeof(ILeverageChangeRequestAvailabilityValueSource), InstanceKind.Instantiated)]
public sealed class LeverageChangeRequestAvailabilityValueSource : ValueSource<bool>, ILeverageChangeRequestAvailabilityValueSource
{
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly IProfileManagementAvailabilityValueSource _profileManagementAvailabilityValueSource;

    public LeverageChangeRequestAvailabilityValueSource(IBuildConfiguration buildConfiguration,
        IProfileManagementAvailabilityValueSource profileManagementAvailabilityValueSource)
    {
        _buildConfiguration = buildConfiguration;
        _profileManagementAvailabilityValueSource = profileManagementAvailabilityValueSource;
        // Only the profile-management source is watched; the build configuration is read afresh at
        // each calculation and raises no invalidation here.
        _profileManagementAvailabilityValueSource.Invalidated += Invalidate;
    }

    protected override bool CalculateValue()
    {
        // A null profile-management value counts as unavailable.
        if (!_profileManagementAvailabilityValueSource.Value.GetValueOrDefault())
            return false;

        // Chat and the leverage request flag must both be on; a null configuration fails the
        // pattern and yields false.
        return _buildConfiguration is { ChatEnabled: true, ShowLeverageRequest: true };
    }
}
