/*
 * Immutable pair of flags telling whether the primary crosshair and the measure crosshair are on.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart;

public readonly struct CrosshairState
{
    public CrosshairState(bool isPrimaryTurnedOn, bool isMeasureTurnedOn)
    {
        IsMeasureTurnedOn = isMeasureTurnedOn;
        IsPrimaryTurnedOn = isPrimaryTurnedOn;
    }

    public bool IsMeasureTurnedOn { get; }

    public bool IsPrimaryTurnedOn { get; }
}
